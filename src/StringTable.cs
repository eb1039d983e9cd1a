// The code's hidden strings. Each entry returns an opaque placeholder, not the text it hides.
namespace App.Text
{
    /// <summary>
    /// Every getter returns a fixed string equal to its own entry name, so GetStringEntry110 gives
    /// "StringEntry110". Distinct entries never give equal strings, and repeated calls to one entry
    /// always do, so a name set through one entry matches a lookup through the same entry.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Entry numbers have gaps, for example none between 10 and 64, so a getter exists only for
        /// the numbers listed.
        /// </summary>
        public static string GetStringEntry1() { return "StringEntry1"; }
        public static string GetStringEntry9() { return "StringEntry9"; }
        public static string GetStringEntry10() { return "StringEntry10"; }
        public static string GetStringEntry64() { return "StringEntry64"; }
        public static string GetStringEntry78() { return "StringEntry78"; }
        public static string GetStringEntry79() { return "StringEntry79"; }
        public static string GetStringEntry80() { return "StringEntry80"; }
        /// <summary>
        /// Program tags the driving car with this value, so a tag search finds that car only
        /// through this same entry.
        /// </summary>
        public static string GetStringEntry101() { return "StringEntry101"; }
        public static string GetStringEntry102() { return "StringEntry102"; }
        public static string GetStringEntry103() { return "StringEntry103"; }
        public static string GetStringEntry104() { return "StringEntry104"; }
        /// <summary>
        /// Program passes this as an axis name to EngineHost.Axis. Input.GetAxis then returns the
        /// set value for exactly this string and 0 for any name never set.
        /// </summary>
        public static string GetStringEntry110() { return "StringEntry110"; }
        public static string GetStringEntry138() { return "StringEntry138"; }
        public static string GetStringEntry139() { return "StringEntry139"; }
        public static string GetStringEntry140() { return "StringEntry140"; }
        public static string GetStringEntry141() { return "StringEntry141"; }
        public static string GetStringEntry142() { return "StringEntry142"; }
        public static string GetStringEntry143() { return "StringEntry143"; }
        public static string GetStringEntry144() { return "StringEntry144"; }
        public static string GetStringEntry145() { return "StringEntry145"; }
        public static string GetStringEntry146() { return "StringEntry146"; }
        public static string GetStringEntry147() { return "StringEntry147"; }
        public static string GetStringEntry148() { return "StringEntry148"; }
        public static string GetStringEntry149() { return "StringEntry149"; }
        public static string GetStringEntry150() { return "StringEntry150"; }
        public static string GetStringEntry151() { return "StringEntry151"; }
        public static string GetStringEntry152() { return "StringEntry152"; }
        public static string GetStringEntry153() { return "StringEntry153"; }
        public static string GetStringEntry154() { return "StringEntry154"; }
        public static string GetStringEntry155() { return "StringEntry155"; }
        public static string GetStringEntry156() { return "StringEntry156"; }
        public static string GetStringEntry157() { return "StringEntry157"; }
        public static string GetStringEntry158() { return "StringEntry158"; }
        public static string GetStringEntry159() { return "StringEntry159"; }
        public static string GetStringEntry160() { return "StringEntry160"; }
        public static string GetStringEntry161() { return "StringEntry161"; }
        public static string GetStringEntry162() { return "StringEntry162"; }
        public static string GetStringEntry163() { return "StringEntry163"; }
        public static string GetStringEntry164() { return "StringEntry164"; }
        public static string GetStringEntry165() { return "StringEntry165"; }
        public static string GetStringEntry166() { return "StringEntry166"; }
        public static string GetStringEntry167() { return "StringEntry167"; }
        public static string GetStringEntry172() { return "StringEntry172"; }
        public static string GetStringEntry173() { return "StringEntry173"; }
        public static string GetStringEntry174() { return "StringEntry174"; }
        public static string GetStringEntry175() { return "StringEntry175"; }
        public static string GetStringEntry176() { return "StringEntry176"; }
        public static string GetStringEntry177() { return "StringEntry177"; }
        public static string GetStringEntry178() { return "StringEntry178"; }
        public static string GetStringEntry179() { return "StringEntry179"; }
        public static string GetStringEntry180() { return "StringEntry180"; }
        /// <summary>
        /// Program queues this as a button once per press, and GetButtonDown reports it only during
        /// the frame that follows.
        /// </summary>
        public static string GetStringEntry201() { return "StringEntry201"; }
    }
}
