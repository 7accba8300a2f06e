/*
 * The promotion banner, fetched through a proxy on 127.0.0.1 that answers with replies of the
 * test's own, cached, shown, clicked and closed.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class BannerTests : GameTest
{
	// The header of a 600 x 200 PNG: all that the texture reads.
	private static readonly byte[] png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 2, 88, 0, 0, 0, 200, 8, 2, 0, 0, 0 };
	/// <summary>
	/// Port 0 lets the system pick a free port, which the constructor reads back from LocalEndpoint
	/// to build the proxy address.
	/// </summary>
	private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	/// <summary>
	/// This saves the proxy in force before the test, so Dispose can put it back and later tests do
	/// not send requests to a listener that has stopped.
	/// </summary>
	private readonly IWebProxy proxy = HttpClient.DefaultProxy;
	/// <summary>
	/// A concurrent queue, because the server thread adds paths while the test thread reads and
	/// clears them.
	/// </summary>
	private readonly ConcurrentQueue<string> asked = new ConcurrentQueue<string>();
	/// <summary>
	/// This is the reply to a request with a query: the image URL, a pipe, then the link a click on
	/// the banner opens. ReopenWithReply swaps it.
	/// </summary>
	private string info = "http://cross.zensavik.example/cross/banner.png|market://details?id=com.example.promoted";

	public BannerTests()
	{
		listener.Start();
		Thread server = new Thread(() =>
		{
			// A SocketException, such as one raised when Dispose stops the listener, ends the
			// thread without failing the test.
			try
			{
				CrossServer.Serve(listener, url =>
				{
					asked.Enqueue(url.PathAndQuery);
					// A request with a query string gets the info text as UTF-8, and any other
					// request gets the PNG header.
					return url.Query.Length > 0 ? Encoding.UTF8.GetBytes(info) : png;
				});
			}
			catch (SocketException)
			{
			}
		});
		// A background thread, so it cannot keep the test process alive after the tests end.
		server.IsBackground = true;
		server.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}

	/// <summary>
	/// Stops the listener and restores the proxy before the base Dispose clears the engine and
	/// deletes the data folder.
	/// </summary>
	public override void Dispose()
	{
		listener.Stop();
		HttpClient.DefaultProxy = proxy;
		base.Dispose();
	}

	/// <summary>Runs frames in real time until the banner shows, for at most three seconds.</summary>
	private bool BannerShown()
	{
		for (int i = 0; i < 300 && !GameObject.Find("Banner"); i++)
		{
			// The sleep gives the HTTP requests, which run off this thread, real time to finish
			// between frames.
			Thread.Sleep(10);
			Engine.Frame(0.01f);
		}
		return GameObject.Find("Banner");
	}

	private string[] Cached()
	{
		// temporaryCachePath creates the cache folder, so an empty cache gives an empty array
		// rather than an error.
		return Directory.GetFiles(Application.temporaryCachePath).Select(Path.GetFileName).ToArray();
	}

	[Fact]
	public void FromTheSecondOpenTheBannerIsFetchedCachedAndShownAgainFromTheCache()
	{
		Open();
		// On the first open no banner shows and no request is made at all.
		Assert.False(BannerShown());
		Assert.Empty(asked);

		Open();
		Assert.True(BannerShown());
		// The info query comes first and the image request last.
		Assert.StartsWith("/cross/?title=crimescene&platform=android&lang=", asked.First());
		Assert.Equal("/cross/banner.png", asked.Last());
		Assert.Equal(new[] { "banner.png" }, Cached());
		Assert.True(OnScreen("Banner [600x200]"));
		Click("BannerClose");
		Engine.Frame(0);
		Assert.False(OnScreen("Banner [600x200]"));

		asked.Clear();
		Open();
		Assert.True(BannerShown());
		// One request only: the image now comes from the cache.
		Assert.Single(asked);
		Assert.Contains("OpenURL: market://details?id=com.example.promoted", Printed(() => Click("Banner")));
		Engine.Frame(0);
		Assert.False(OnScreen("Banner [600x200]"));
	}

	/// <summary>An open after the first, whose banner request gets this reply.</summary>
	private void ReopenWithReply(string reply)
	{
		info = reply;
		// An OpenCount of 1 keeps Open from being a first open, which fetches nothing.
		SecurityPlayerPrefs.SetInt("OpenCount", 1);
		Open();
	}

	[Fact]
	public void AReplyWithoutAnImageShowsNothing()
	{
		ReopenWithReply("|market://details?id=com.example.promoted");
		Assert.False(BannerShown());
		// Only the info request is made, since there is no image to fetch.
		Assert.Single(asked);
		Assert.Empty(Cached());
	}

	[Fact]
	public void AnImageNameThatWouldLeaveTheCacheIsNotSaved()
	{
		ReopenWithReply("http://cross.zensavik.example/cross/..|market://details?id=com.example.promoted");
		Assert.True(BannerShown());
		Assert.Empty(Cached());
	}

	[Fact]
	public void ResumeFetchesTheBannerAgainOnlyAfterFourHours()
	{
		Open();
		// A resume straight after the first open fetches nothing.
		Engine.Pause(false);
		Assert.False(BannerShown());
		Assert.Empty(asked);

		// Five hours back is past the four-hour wait, so the next resume fetches again.
		SecurityPlayerPrefs.SetString("banner", DateTime.UtcNow.AddHours(-5).ToString());
		Engine.Pause(false);
		Assert.True(BannerShown());
	}
}
