/*
 * Runs an in-process HTTP peer that answers VoiceRecorder's requests. The recorder is then called
 * in a fixed order: set folder and period, record twice, list the records, play the first one, and
 * play a missing name to show the error path. The peer serves requests on a background thread
 * until the listener is closed at the end of the using block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AudioLibrary;

namespace AudioLibraryExample
{
	/// <summary>
	/// Starts a small voice-recorder peer on localhost:8080 (the address VoiceRecorder is built for),
	/// drives VoiceRecorder against it and prints what comes back.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			// The peer is listening before the first recorder call; disposing it closes the
			// listener, which ends the serving thread.
			using (RecorderPeer peer = new RecorderPeer("http://localhost:8080/recorder/"))
			{
				VoiceRecorder recorder = new VoiceRecorder();
				recorder.SetSaveFolder("records");
				recorder.SetRecordingPeriod(2);
				// Two begin/stop pairs leave the peer with two records, record1.wav and
				// record2.wav under records.
				recorder.BeginRecording();
				recorder.StopRecording();
				recorder.BeginRecording();
				recorder.StopRecording();
				List<string> records = recorder.GetListOfRecords();
				Console.WriteLine("Records: " + string.Join(", ", records));
				recorder.SetStartPosition(1);
				// records[0] needs the list call above to have returned at least one entry.
				recorder.PlayRecord(records[0]);
				recorder.StopPlayingRecord();
				try
				{
					recorder.PlayRecord("missing.wav");
				}
				catch (Exception e)
				{
					Console.WriteLine("Error from recorder: " + e.Message);
				}
			}
		}
	}

	/// <summary>
	/// The recorder peer: reads AuthKey, ActionId and the parameter header, keeps the list of
	/// records and answers each action with a line of text; a failed action is answered with
	/// the header "HasException: true".
	/// </summary>
	public class RecorderPeer : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly List<string> _records = new List<string>();
		private string _folder = "";
		private bool _recording;

		public RecorderPeer(string prefix)
		{
			_listener.Prefixes.Add(prefix);
			_listener.Start();
			// A background thread, so it does not keep the process alive.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		private void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				// Closing the listener makes GetContext throw, and either of the caught exceptions
				// ends the loop.
				try { context = _listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }

				string reply;
				bool failed = false;
				var headers = context.Request.Headers;
				// A missing ActionId becomes -1 and falls to the default reply, which is the
				// action's name or number.
				Actions action = (Actions)int.Parse(headers["ActionId"] ?? "-1");
				Console.WriteLine("peer <- {0} AuthKey={1}", action, headers["AuthKey"]);
				switch (action)
				{
					case Actions.SetSaveFolder: _folder = headers["Path"]; reply = "folder " + _folder; break;
					case Actions.SetRecordingPeriod: reply = "period " + headers["Time"] + " s"; break;
					case Actions.BeginRecording: _recording = true; reply = "recording"; break;
					case Actions.StopRecording:
						// A stop without a prior begin adds nothing; record names count up from
						// record1.wav.
						if (_recording) _records.Add(Path.Combine(_folder, "record" + (_records.Count + 1) + ".wav"));
						_recording = false;
						reply = "stopped";
						break;
					case Actions.GetListOfRecords: reply = string.Join("\n", _records) + "\n"; break;
					case Actions.PlayRecord:
						// The name must match a stored path exactly; a miss sets the HasException
						// header below.
						failed = !_records.Contains(headers["RecordName"]);
						reply = failed ? "no record " + headers["RecordName"] : "playing " + headers["RecordName"];
						break;
					case Actions.SetStartPosition: reply = "position " + headers["StartPosition"]; break;
					default: reply = action.ToString(); break;
				}
				if (failed)
					context.Response.Headers.Add("HasException", "true");
				byte[] body = Encoding.UTF8.GetBytes(reply);
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			_listener.Close();
		}
	}
}
