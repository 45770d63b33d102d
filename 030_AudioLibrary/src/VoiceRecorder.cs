/*
 * Drives a remote recorder over HTTP. Each public method of VoiceRecorder makes one request
 * through DoAction, which names the operation by the integer value of an Actions member in an
 * ActionId header and passes at most one parameter as a further header. The response body comes
 * back as text, and a HasException header of "true" turns it into a thrown exception. The class
 * keeps no state beyond the fixed address and key.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace AudioLibrary
{
    /// <summary>
    /// The server sees only each member's position (BeginRecording is 0, SetStartPosition is 9), so
    /// inserting or reordering members changes every request.
    /// </summary>
    public enum Actions
    {
        BeginRecording,
        StopRecording,
        SetSaveFolder,
        SetRecordingPeriod,
        GetListOfRecords,
        PlayRecord,
        StopPlayingRecord,
        AutoPlayNext,
        StopAutoPlayNext,
        SetStartPosition
    }
    public class VoiceRecorder
    {
        private string _reqPath = "http://localhost:8080/recorder/voicemodule";
        private readonly string _authKey = "YOUR_AUTH_KEY";

        private string DoAction(Actions action, string paramName, string paramValue)
        {
            WebRequest request = WebRequest.Create(_reqPath);
            request.Headers.Add("AuthKey", _authKey);
            request.Headers.Add("ActionId",((int)action).ToString());
            // An empty name sends no parameter header at all. An empty value still sends the name,
            // with nothing after the colon.
            if (paramName != "")
            {
                if (paramValue != "")
                    request.Headers.Add(paramName, paramValue);
                else request.Headers.Add(paramName + ":");
            }

            WebResponse response = request.GetResponse();

            Stream dataStream = response.GetResponseStream();
            string responseFromServer = new StreamReader(dataStream).ReadToEnd();
            // Closed once read: an open response holds its connection, and with two of them
            // open the next call waits for a free connection forever. The headers stay readable.
            response.Close();
            // This runs only after the whole body has been read, so the server's message can
            // become the exception text.
            if(response.Headers.HasKeys())
            {
                var t = response.Headers.Get("HasException");
                if(t=="true")
                {
                    Console.WriteLine(responseFromServer);
                    throw new Exception(responseFromServer);
                }
            }
            return responseFromServer;
        }
        public void BeginRecording()
        {
            DoAction(Actions.BeginRecording, "", "");
        }
        public void StopRecording()
        {
            DoAction(Actions.StopRecording, "", "");
        }
        public void SetSaveFolder(string path)
        {
            DoAction(Actions.SetSaveFolder, "Path", path);
        }
        public void SetRecordingPeriod(int time)
        {
            DoAction(Actions.SetRecordingPeriod, "Time", time.ToString());
        }
        public List<string> GetListOfRecords()
        {
            // Trim drops the trailing newline, so "a.wav\nb.wav\n" gives two entries rather than a
            // third empty one. An empty body still yields one empty entry.
            string result = DoAction(Actions.GetListOfRecords, "","").Trim();
            return new List<string>(result.Split('\n'));
        }
        public void PlayRecord(string name)
        {
            DoAction(Actions.PlayRecord, "RecordName", name);
        }
        public void StopPlayingRecord()
        {
            DoAction(Actions.StopPlayingRecord, "", "");
        }
        public void AutoPlayNext()
        {
            DoAction(Actions.AutoPlayNext, "", "");
        }
        public void StopAutoPlaynext()
        {
            DoAction(Actions.StopAutoPlayNext, "", "");
        }
        public void SetStartPosition(int position)
        {
            DoAction(Actions.SetStartPosition, "StartPosition", position.ToString());
        }
    }

}
