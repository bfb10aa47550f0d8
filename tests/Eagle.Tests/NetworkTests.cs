using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Solleren.Eagle.Network;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NetworkTests : GameFixture
{
	[Fact]
	public void AnApiCallPostsToTheServerAndItsSuccessGetsTheAnswer()
	{
		Answer("sessions/checkversion", "{\"apiUrl\":\"http://api.test\",\"assetUrl\":\"http://assets.test\"}");
		var manager = WebAPIManager.GetInstance();
		CheckVersionResponse response = null;
		manager.WebAPI.StartTask(manager.WebAPI.Interface.CheckVersionAsync(1, 7).OnComplete(t => response = t.Result));
		Engine.RunUntilIdle(600);

		Assert.Equal("http://api.test", response.ApiUrl);
		Assert.Equal("http://assets.test", response.AssetUrl);
		var request = Assert.Single(Host.Server.Requests);
		Assert.Equal("/sessions/checkversion", request.Path);
		Assert.Contains("\"version\":7", request.Json);
	}

	[Fact]
	public void AServerErrorAndAFailedConnectionReachTheErrorHandler()
	{
		Answer("sessions/checkversion", "{\"rpcError\":{\"errorType\":\"RETENTION\",\"code\":12,\"message\":\"maintenance\"}}");
		var errors = new List<string>();
		RpcErrorHandler handler = (type, code, message, scene) => errors.Add(type + " " + code + " " + message);
		Run(new API(Host.Server.BaseUrl, null).CheckVersion(1, 7, r => errors.Add("success"), handler, null, null));

		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Run(new API("http://127.0.0.1:" + closedPort, null).CheckVersion(1, 7, r => errors.Add("success"), handler, null, null));

		Assert.Equal("RETENTION 12 maintenance", errors[0]);
		Assert.StartsWith(API.RESTART + " -1", errors[1]);
		Assert.Equal(2, errors.Count);
	}

	[Fact]
	public void TheDummyServerForwardsToItsApiUntilAHookAnswers()
	{
		Answer("sessions/checkversion", "{\"apiUrl\":\"http://api.test\"}");
		var server = new APIDummyServer(new API(Host.Server.BaseUrl, null));
		var urls = new List<string>();
		Run(server.CheckVersion(1, 7, r => urls.Add(r.ApiUrl)));
		server.CheckVersionLogic = request => Hook(request);
		Run(server.CheckVersion(1, 7, r => urls.Add(r.ApiUrl)));

		Assert.Equal(new[] { "http://api.test", "http://hook.test/7" }, urls);
		Assert.Single(Host.Server.Requests);
	}

	private static IEnumerator Hook(APIDummyServer.CheckVersionRequest request)
	{
		request.Success(new CheckVersionResponse { ApiUrl = "http://hook.test/" + request.Version });
		yield break;
	}

	[Fact]
	public void TheDummyApiGivesItsCannedAnswerOrError()
	{
		var dummy = new APIDummy();
		dummy.SetDummySuccess("CheckVersion", new ArrayList { "http://api.test", "http://assets.test" });
		var answers = new List<string>();
		RpcErrorHandler handler = (type, code, message, scene) => answers.Add(type + " " + code + " " + message + " " + scene);
		Run(dummy.CheckVersion(1, 7, r => answers.Add(r.ApiUrl + " " + r.AssetUrl), handler, null, null));
		dummy.SetDummyError(new RpcError(API.TRANSITION, 3, "moved", "MainMenu"));
		Run(dummy.CheckVersion(1, 7, r => answers.Add("success"), handler, null, null));

		Assert.Equal(new[] { "http://api.test http://assets.test", "TRANSITION 3 moved MainMenu" }, answers);
	}
}
