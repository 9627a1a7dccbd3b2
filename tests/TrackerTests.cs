/*
 * Tests that the tracker sets its model from notices, and keeps stored state when nothing answers.
 * Its requests reach TrackerServer through http_proxy. Track serves notices from a temp file,
 * starts the program, then runs frames until the Tracker object is gone.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using fenlaro.extensions.tracker;
using fenlaro.extensions.tracker.impl;
using UnityEngine;
using Xunit;

namespace Ayo.Tests
{
	public class TrackerTests : EngineTest
	{
		static int port;

		/// <summary>
		/// .NET reads http_proxy once per process, so it is set before any request.
		/// </summary>
		[ModuleInitializer]
		internal static void SetProxy()
		{
			// Port 0 makes the system pick a free port; stopping the listener lets TrackerServer
			// bind it later.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		}

		/// <summary>
		/// Starts the program, with a server holding the notices if any are given, and runs frames
		/// until the tracker's view is gone.
		/// </summary>
		internal static void Track(string notices, Action start)
		{
			var file = Path.GetTempFileName();
			// With null notices the file is still written, but no server starts, so nothing
			// listens on the proxy port.
			File.WriteAllText(file, notices ?? "");
			var server = new TrackerServer(port, file);
			if (notices != null)
				server.Start();
			try {
				start();
				// Stops once Tracker is gone or after ten seconds, each frame advancing 0.02
				// seconds; a timeout fails the next assert.
				for (var end = DateTime.Now.AddSeconds(10); GameObject.Find("Tracker") != null && DateTime.Now < end; Thread.Sleep(10))
					Host.Frame(0.02f);
				Assert.Null(GameObject.Find("Tracker"));
			} finally {
				server.Stop();
				File.Delete(file);
			}
		}

		void Track(string notices)
		{
			Application.productName = "Ayo";
			Application.version = "1.0";
			Track(notices, () => Start(typeof(TrackerExtension)));
		}

		[Fact]
		public void ANoticeForTheNameAndVersionIsRecordedAsTracked()
		{
			// Only the second line matches "Ayo" and "1.0", so its title and message are expected.
			Track("Ayo|0.9|Old|Old notice\nAyo|1.0|News <1.1>|Boards & sounds\n");
			var model = Get<TrackerModel>();
			Assert.True(model.Tracked);
			Assert.Equal("News <1.1>", model.Message.title);
			Assert.Equal("Boards & sounds", model.Message.message);
		}

		[Fact]
		public void NoNoticeIsUntracked()
		{
			// Tracked is set beforehand so the test shows a reply without a matching notice clears
			// it.
			new TrackerModel().Tracked = true;
			Track("Ayo|0.9|Old|Old notice\n");
			Assert.False(Get<TrackerModel>().Tracked);
		}

		[Fact]
		public void NoServerIsUnknownAndKeepsTheStoredState()
		{
			new TrackerModel { Tracked = true, Message = new TrackerMessageVO("T", "M") };
			Track(null);
			Assert.True(Get<TrackerModel>().Tracked);
			Assert.Equal(new TrackerMessageVO("T", "M"), Get<TrackerModel>().Message);
		}
	}
}
