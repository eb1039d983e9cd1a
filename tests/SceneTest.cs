using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
    }

    protected static T Make<T>(string name = "Object") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame(deltaTime);
    }
}
