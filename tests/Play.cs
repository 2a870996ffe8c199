using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and advances frames, as the engine would.</summary>
public static class Play
{
    // A fresh install (nothing saved, ads on) started in the named scene.
    public static void Fresh(string scene)
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        _AdsManager.mShowAds = true;
        Load(scene);
    }

    public static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(0.1f);
        }
    }
}
