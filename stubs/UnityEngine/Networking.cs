// Stands in for Unity's web requests: the request reads the local file that it names.
using System.IO;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text;
    }

    public class UnityWebRequest
    {
        public enum Result
        {
            Success,
            ConnectionError
        }

        string uri;
        public Result result;
        public string error;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { uri = uri };

        // done at once, so the coroutine that yields it goes on in the next frame
        public UnityWebRequest SendWebRequest()
        {
            try
            {
                downloadHandler.text = File.ReadAllText(uri);
                result = Result.Success;
            }
            catch (IOException e)
            {
                result = Result.ConnectionError;
                error = e.Message;
            }
            return this;
        }
    }
}
