/*
 * Directory deletion with one retry, and formatting of a byte count as a signed, human-readable
 * size with a binary unit.
 */
using System.IO;
using System.Threading;
namespace SRF
{
    public static class SRFileUtil
    {
        public static void DeleteDirectory(string path)
        {
            try
            {
                Directory.Delete(path, true);
            }
            catch (IOException)
            {
                // After an IOException the thread yields its time slice and tries once more; a
                // second failure reaches the caller.
                Thread.Sleep(0);
                Directory.Delete(path, true);
            }
        }

        public static string GetBytesReadable(long i)
        {
            // Get absolute value
            string sign = (i < 0 ? "-" : "");
            // i becomes its absolute value and the sign is kept as a prefix, so the thresholds
            // below compare magnitudes.
            double readable = i = (i < 0 ? -i : i);

            // Check how large the number is and set the suffix accordingly
            string suffix;
            
            // Each branch shifts ten bits less than the unit size, and the division by 1024 below
            // supplies the fraction. For example, 1,572,864 bytes shifts to 1536, and 1536 / 1024
            // gives "1.5 MB".
            if (i >= 0x1000000000000000) // Exabyte
            {
                suffix = "EB";
                readable = (double)(i >> 50);
            }
            else if (i >= 0x4000000000000) // Petabyte
            {
                suffix = "PB";
                readable = (double)(i >> 40);
            }
            else if (i >= 0x10000000000) // Terabyte
            {
                suffix = "TB";
                readable = (double)(i >> 30);
            }
            else if (i >= 0x40000000) // Gigabyte
            {
                suffix = "GB";
                readable = (double)(i >> 20);
            }
            else if (i >= 0x100000) // Megabyte
            {
                suffix = "MB";
                readable = (double)(i >> 10);
            }
            else if (i >= 0x400) // Kilobyte
            {
                suffix = "KB";
                readable = (double)i;
            }
            else
            {
                // The custom format embeds the sign, so -512 gives "-512 B".
                return i.ToString(sign + "0 B"); // Byte
            }
            // Divide by 1024 to get fractional value
            readable = (readable / 1024f);
            // Return formatted number with suffix
            return sign + readable.ToString("0.### ") + suffix;
        }
    }
}
