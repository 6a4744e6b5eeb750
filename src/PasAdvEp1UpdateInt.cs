using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;

namespace KEngine
{
    public class PasAdvEp1UpdateInt
    {
        public static void CheckVer()
        {
            // This only checks that some network interface is up; a failed download is caught below.
            if (NetworkInterface.GetIsNetworkAvailable())
            {
            string address = Environment.GetEnvironmentVariable("KENGINE_UPDATE_ADDRESS") ?? "https://updates.example/ver.txt";
                string FileName = "ver.txt";

                using (WebClient Client = new WebClient())

                {
                    try
                    {
                        // The file is saved as ver.txt in the current directory, and a
                        // WebException returns before that file is read.
                        Client.DownloadFile(address, FileName);
                    }
                    catch (WebException)
                    {
                        Console.WriteLine("The internet connection is not available. Please connect to the internet and try again.");
                        return;
                    }

                }

                foreach (var line in File.ReadLines(FileName, new UTF8Encoding(false)))
                {
                    // The comparison is exact, so a trailing space or a different version format
                    // also counts as an update.
                    if (line != "1.0.0.0")
                    {
                        MessageBox.Show("The KEngine update has been found. Download?", "Download?", MessageBoxButtons.YesNo);
                    
                }
                }
          }
            else
            {
                Console.WriteLine("The internet connection is not available. Please connect to the internet and try again.");
            }
        
    }
    }
}
