using UnityEngine;

// The player's in-game money, saved in PlayerPrefs.
public static class Money
{
    const string MoneyKey = "Money";

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(MoneyKey, 0);
    }

    public static void SpendMoney(int amount)
    {
        PlayerPrefs.SetInt(MoneyKey, GetMoney() - amount);
        PlayerPrefs.Save();
    }
}
