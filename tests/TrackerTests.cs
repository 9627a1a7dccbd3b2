using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using fenlaro.extensions.tracker;
using fenlaro.extensions.tracker.impl;
using robotlegs.bender.extensions.eventDispatcher.api;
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
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		}

		/// <summary>
		/// Starts the extension for Ayo 1.0, with a server holding the notices if any are given, and
		/// runs frames until the view is gone.
		/// </summary>
		List<IEvent> Track(string notices)
		{
			Application.productName = "Ayo";
			Application.version = "1.0";
			var file = Path.GetTempFileName();
			File.WriteAllText(file, notices ?? "");
			var server = new TrackerServer(port, file);
			if (notices != null)
				server.Start();
			try {
				Start(typeof(TrackerExtension));
				var seen = Record(TrackerEvent.Type.TRACKED, TrackerEvent.Type.UNTRACKED, TrackerEvent.Type.UNKNOWN);
				for (var end = DateTime.Now.AddSeconds(10); root.GetComponentsInChildren<TrackerView>().Any() && DateTime.Now < end; Thread.Sleep(10))
					Host.Frame(0.02f);
				Assert.Empty(root.GetComponentsInChildren<TrackerView>());
				return seen;
			} finally {
				server.Stop();
				File.Delete(file);
			}
		}

		[Fact]
		public void ANoticeForTheNameAndVersionIsRecordedAsTracked()
		{
			Track("Ayo|0.9|Old|Old notice\nAyo|1.0|News <1.1>|Boards & sounds\n");
			var model = Get<TrackerModel>();
			Assert.True(model.Tracked);
			Assert.Equal("News <1.1>", model.Message.title);
			Assert.Equal("Boards & sounds", model.Message.message);
		}

		[Fact]
		public void NoNoticeIsUntracked()
		{
			new TrackerModel().Tracked = true;
			Assert.Equal(TrackerEvent.Type.UNTRACKED, Track("Ayo|0.9|Old|Old notice\n").Single().type);
			Assert.False(Get<TrackerModel>().Tracked);
		}

		[Fact]
		public void NoServerIsUnknownAndKeepsTheStoredState()
		{
			new TrackerModel { Tracked = true, Message = new TrackerMessageVO("T", "M") };
			Assert.Equal(TrackerEvent.Type.UNKNOWN, Track(null).Single().type);
			Assert.True(Get<TrackerModel>().Tracked);
			Assert.Equal(new TrackerMessageVO("T", "M"), Get<TrackerModel>().Message);
		}
	}
}
