/*
 * Converts picture data between file, byte array and in-memory Image forms; getImage and
 * getImageByByte are the two directions of the byte round trip, and getImage re-encodes the image
 * on the way out.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace M_P_COOPMED
{
    class ImageControl
    {
        public ImageControl()
        {

        }
        public byte[] getImageByPath(string path)
        {
         FileStream fileStream =new FileStream(path,FileMode.Open,FileAccess.Read);
         BinaryReader binaryReader = new BinaryReader(fileStream);
          byte[] bytes= binaryReader.ReadBytes((int)fileStream.Length);
          binaryReader.Close();
          fileStream.Close();
          return bytes;

        }

    public byte[] getImage(System.Drawing.Image image)
    {
        MemoryStream ms = new MemoryStream();
        // Always encodes as JPEG whatever the source format, so the saved bytes are lossy.
        image.Save(ms, ImageFormat.Jpeg);
        return ms.ToArray();
    }
    public Image getImageByByte(byte[] b)
    {
        MemoryStream ms = new MemoryStream();
        ms.Write(b, 0, b.Length);
        return Image.FromStream(ms);
    }
    }
}
