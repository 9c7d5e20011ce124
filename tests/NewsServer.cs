// Starts the game data server stand-in in its own process on a free port, with the given messages,
// and collects the requests it prints.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class NewsServer : IDisposable
{
	readonly Process process;
	readonly List<string> lines = new List<string>();
	readonly string file = Path.GetTempFileName();

	public NewsServer(string messages)
	{
		File.WriteAllText(file, messages);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "GameDataServer.dll") + " --port " + port + " --messages " + file);
		start.RedirectStandardOutput = true;
		process = Process.Start(start);
		using (ManualResetEventSlim ready = new ManualResetEventSlim())
		{
			process.OutputDataReceived += (s, e) =>
			{
				if (e.Data == null) return;
				lock (lines) lines.Add(e.Data);
				if (e.Data.StartsWith("listening")) ready.Set();
			};
			process.BeginOutputReadLine();
			ready.Wait(TimeSpan.FromSeconds(20));
		}
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	/// <summary>The requests printed so far ("GET path?query").</summary>
	public List<string> Requests
	{
		get
		{
			Thread.Sleep(100);
			lock (lines) return lines.FindAll(l => l.StartsWith("GET"));
		}
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("http_proxy", null);
		process.Kill();
		process.WaitForExit();
		File.Delete(file);
	}
}
