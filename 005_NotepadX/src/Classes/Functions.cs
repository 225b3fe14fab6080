using System.IO;
using System.Windows.Forms;

namespace Notepad_X.Classes
{
    static class Functions
    {
        /// <summary>
        ///     Checks if a URL is valid and available
        /// </summary>
        /// <param name="strServer">URL to be tested as string</param>
        public static bool ConnectionAvailable(string strServer)
        {
            try
            {
                System.Net.HttpWebRequest reqServer = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strServer);
                // Statuses from 400 up throw WebException, which lands in the catch below.
                System.Net.HttpWebResponse respServer = (System.Net.HttpWebResponse)reqServer.GetResponse();
                if (System.Net.HttpStatusCode.OK == respServer.StatusCode) {
                    respServer.Close();
                    return true;
                }
                else {
                    respServer.Close();
                    return false;
                }
            }
            catch (System.Net.WebException)
            {
                return false;
            }
            // A malformed address, or one that is not HTTP, is not available either.
            catch (System.UriFormatException)
            {
                return false;
            }
            catch (System.NotSupportedException)
            {
                return false;
            }
            catch (System.InvalidCastException)
            {
                return false;
            }
        }
    }
}
