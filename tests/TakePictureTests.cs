/*
 * Captures the screen and then saves twice, expecting two png files in the persistent data path.
 * The first file should begin with a fixed eight-byte header, and its bytes 16 to 19, read
 * big-endian, should equal the screen width.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TakePictureTests : GameTest
{
    [Fact]
    public void CaptureThenSaveLeavesANewPngFileEachTime()
    {
        TakePicture take = Obj("Camera shot").AddComponent<TakePicture>();
        take.CaptureScreen();
        take.save();
        take.save();

        string[] files = Directory.GetFiles(Application.persistentDataPath, "*.png");
        Assert.Equal(2, files.Length);
        byte[] png = File.ReadAllBytes(files[0]);
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
        Assert.Equal(Screen.width, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
    }
}
