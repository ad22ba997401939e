using System.IO;
using UnityEngine;

/// <summary>
/// Takes the screen into a picture, and saves that picture as a PNG file under a new name each time
/// in Application.persistentDataPath.
/// </summary>
public class TakePicture : MonoBehaviour
{
    Texture2D picture;

    public void CaptureScreen()
    {
        picture = ScreenCapture.CaptureScreenshotAsTexture();
    }

    public void save()
    {
        string fileName = "Picture_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss_fffffff") + ".png";
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, fileName), picture.EncodeToPNG());
    }
}
