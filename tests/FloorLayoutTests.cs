using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FloorLayoutTests
{
    static List<string> LoadedScenes()
    {
        List<string> names = new List<string>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            names.Add(SceneManager.GetSceneAt(i).name);
        }
        return names;
    }

    [Fact]
    public void StyleALoadsOneChunkFromEachOfTheEightPoolsOnce()
    {
        Engine.Reset();
        Random.InitState(3);
        new GameObject("GameManager").AddComponent<GameManager>().genStyle = "Style A";
        Engine.Step(1 / 60f);
        Engine.Step(1 / 60f);

        List<string> chunks = LoadedScenes();
        Assert.Equal(8, chunks.Count);
        foreach (string side in new[] { "N", "S", "E", "W" })
        {
            Assert.Single(chunks, c => Regex.IsMatch(c, "^Part" + side + "[ABC]$"));
            Assert.Single(chunks, c => Regex.IsMatch(c, "^Part" + side + "(C[123]|T|Shop)$"));
        }

        Engine.Reset();
        new GameObject("GameManager").AddComponent<GameManager>().genStyle = "Style B";
        Engine.Step(1 / 60f);
        Assert.Matches("^N[123][ABC]$", Assert.Single(LoadedScenes()));
    }
}
