using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state (scenes, Time, Common, the activity's calls): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void NoSaveFileGivesLevelOneAndChangesReadBack()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName + "/";

        Data first = Save.LoadPlaneJson();
        Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, first.level_lock_data);
        Assert.False(first.isTeaching);
        Assert.True(File.Exists(Application.persistentDataPath + "Train_Data.json"));

        first.level_lock_data[4] = true;
        first.isTeaching = true;
        Save.SavePlaneJson(first);
        Data again = Save.LoadPlaneJson();
        Assert.True(again.level_lock_data[4]);
        Assert.True(again.isTeaching);
    }
}
