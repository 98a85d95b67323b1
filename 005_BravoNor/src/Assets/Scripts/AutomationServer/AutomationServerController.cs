using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using strange.extensions.injector.api;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// The automation server, on the app's root: a client connects to 127.0.0.1 at the port of the
	/// setting BRAVONOR_AUTOMATION_PORT (8490; 0 picks a free one) and sends requests, one JSON
	/// object a line, each with its "Type" (a name or number of AutomationRequestType) and the
	/// request's own values. On the main thread each request goes to the handler of its type;
	/// handlers answer through HandleRequest, at once or later (a drag and drop once its touches
	/// are done), and each answer is written back, one JSON object a line, to the client that sent
	/// the last request. A type with no handler, or a line that is no request, gets an Error
	/// answer.
	/// </summary>
	public class AutomationServerController : MonoBehaviour
	{
		public int Port { get; private set; }

		private readonly ConcurrentQueue<KeyValuePair<StreamWriter, string>> Incoming = new ConcurrentQueue<KeyValuePair<StreamWriter, string>>();
		private readonly List<TcpClient> Clients = new List<TcpClient>();
		private TcpListener Listener;
		private StreamWriter CurrentClient;

		private AutomationCheatRequestHandler CheatRequestHandler;
		private AutomationDragAndDropRequestHandler DragAndDropRequestHandler;
		private AutomationGetGameHierarchyRequestHandler GameHierarchyRequestHandler;
		private AutomationGetProgressionConfigurationRequestHandler ProgressionConfigurationRequestHandler;
		private AutomationLocalizedTextRequestHandler LocalizedTextRequestHandler;
		private AutomationQuitRequestHandler QuitRequestHandler;

		private void Start()
		{
			IInjectionBinder injectionBinder = AutomationGameObjectUtils.GetAppContext().injectionBinder;
			CheatRequestHandler = new AutomationCheatRequestHandler(injectionBinder);
			DragAndDropRequestHandler = new AutomationDragAndDropRequestHandler();
			GameHierarchyRequestHandler = new AutomationGetGameHierarchyRequestHandler();
			ProgressionConfigurationRequestHandler = new AutomationGetProgressionConfigurationRequestHandler(injectionBinder);
			LocalizedTextRequestHandler = new AutomationLocalizedTextRequestHandler(injectionBinder);
			QuitRequestHandler = new AutomationQuitRequestHandler();

			try
			{
				Listener = new TcpListener(IPAddress.Loopback, int.Parse(Settings.Get("BRAVONOR_AUTOMATION_PORT", "8490")));
				Listener.Start();
				Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
				new Thread(Accept) { IsBackground = true, Name = "AutomationServer" }.Start();
				Debug.Log("Automation server listening on 127.0.0.1:" + Port);
			}
			catch (SocketException e)
			{
				Listener = null;
				Debug.LogWarning("Automation server not started: " + e.Message);
			}
		}

		private void Update()
		{
			KeyValuePair<StreamWriter, string> received;
			while (Incoming.TryDequeue(out received))
			{
				CurrentClient = received.Key;
				Receive(received.Value);
			}
		}

		private void OnDestroy()
		{
			if (Listener != null)
			{
				Listener.Stop();
			}
			lock (Clients)
			{
				foreach (var client in Clients)
				{
					client.Close();
				}
			}
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = Listener.AcceptTcpClient();
					lock (Clients)
					{
						Clients.Add(client);
					}
					new Thread(() => Read(client)) { IsBackground = true, Name = "AutomationClient" }.Start();
				}
			}
			catch (SocketException)
			{
				// The listener was stopped.
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Read(TcpClient client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
				var reader = new StreamReader(stream, new UTF8Encoding(false));
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length > 0)
					{
						Incoming.Enqueue(new KeyValuePair<StreamWriter, string>(writer, line));
					}
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Runs one request line: a keep-alive is answered at once; a quit is answered, then the
		/// program quits.
		/// </summary>
		private void Receive(string line)
		{
			Debug.Log("Automation request: " + line);
			AutomationRequest request = ParseRequest(line);
			switch (request.GetRequestType())
			{
				case AutomationRequestType.GetLocalizedText:
					Send(LocalizedTextRequestHandler.HandleRequest((AutomationLocalizedTextRequest)request));
					break;
				case AutomationRequestType.GetAllObjects:
				case AutomationRequestType.GetMessageHierarchy:
					Send(GameHierarchyRequestHandler.HandleRequest((AutomationGetGameHierarchyRequest)request));
					break;
				case AutomationRequestType.GetProgressionConfiguration:
					Send(ProgressionConfigurationRequestHandler.HandleRequest((AutomationGetProgressionConfigurationRequest)request));
					break;
				case AutomationRequestType.Cheat:
					CheatRequestHandler.StartCheat((AutomationCheatRequest)request, this);
					break;
				case AutomationRequestType.DragAndDrop:
					DragAndDropRequestHandler.StartDragAndDrop((AutomationDragAndDropRequest)request, this);
					break;
				case AutomationRequestType.Quit:
					HandleRequest(request);
					QuitRequestHandler.HandleRequest();
					break;
				default:
					HandleRequest(request);
					break;
			}
		}

		/// <summary>
		/// The request of the line's type, filled from the line; an AutomationRequestError when the
		/// line is no JSON object, names no known type, or its type has no handler.
		/// </summary>
		private static AutomationRequest ParseRequest(string line)
		{
			try
			{
				var json = ToPlainValue(JToken.Parse(line)) as IDictionary<string, object>;
				if (json == null || !json.ContainsKey("Type"))
				{
					return Error("A request is a JSON object with a Type");
				}
				var type = (AutomationRequestType)Enum.Parse(typeof(AutomationRequestType), Convert.ToString(json["Type"]));
				AutomationRequest request = CreateRequest(type);
				if (request == null)
				{
					return Error("No handler for request type " + type);
				}
				AutomationObjectParser.SetObjectFieldsFromJsonDictionary(request, json);
				return request;
			}
			catch (Exception e)
			{
				return Error("Unable to read the request: " + e.Message);
			}
		}

		private static AutomationRequest CreateRequest(AutomationRequestType type)
		{
			switch (type)
			{
				case AutomationRequestType.KeepAlive:
					return new AutomationKeepAliveRequest();
				case AutomationRequestType.GetLocalizedText:
					return new AutomationLocalizedTextRequest();
				case AutomationRequestType.GetAllObjects:
				case AutomationRequestType.GetMessageHierarchy:
					return new AutomationGetGameHierarchyRequest();
				case AutomationRequestType.GetProgressionConfiguration:
					return new AutomationGetProgressionConfigurationRequest();
				case AutomationRequestType.Cheat:
					return new AutomationCheatRequest();
				case AutomationRequestType.DragAndDrop:
					return new AutomationDragAndDropRequest();
				case AutomationRequestType.Quit:
					return new AutomationQuitRequest();
				default:
					return null;
			}
		}

		private static AutomationRequestError Error(string message)
		{
			return new AutomationRequestError { Type = AutomationRequestType.Error, ErrorMessage = message };
		}

		/// <summary>
		/// JSON as the object parser reads it: objects as dictionaries, arrays as lists, numbers as
		/// long or double.
		/// </summary>
		private static object ToPlainValue(JToken token)
		{
			var jsonObject = token as JObject;
			if (jsonObject != null)
			{
				return jsonObject.Properties().ToDictionary(p => p.Name, p => ToPlainValue(p.Value));
			}
			var jsonArray = token as JArray;
			if (jsonArray != null)
			{
				return jsonArray.Select(ToPlainValue).ToList();
			}
			return ((JValue)token).Value;
		}

		/// <summary>
		/// Answers the request: the answer of its type's handler, or the generic one (an Error
		/// request's answer is a Fail with its message).
		/// </summary>
		public void HandleRequest(AutomationRequest request, string result = "Pass", string resultMessage = "")
		{
			switch (request.GetRequestType())
			{
				case AutomationRequestType.Cheat:
					Send(CheatRequestHandler.HandleRequest((AutomationCheatRequest)request, result, resultMessage));
					return;
				case AutomationRequestType.DragAndDrop:
					Send(DragAndDropRequestHandler.HandleRequest((AutomationDragAndDropRequest)request, result, resultMessage));
					return;
			}
			var error = request as AutomationRequestError;
			var response = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(request.GetRequestType()));
			response.ResponseMessage.Result = error != null ? "Fail" : result;
			response.ResponseMessage.ResultMessage = error != null ? error.ErrorMessage : resultMessage;
			Send(AutomationObjectParser.ToJsonDictionary(response));
		}

		private void Send(IDictionary<string, object> response)
		{
			string json = JsonConvert.SerializeObject(response);
			Debug.Log("Automation answer: " + json);
			try
			{
				if (CurrentClient != null)
				{
					CurrentClient.WriteLine(json);
				}
			}
			catch (IOException e)
			{
				Debug.LogWarning("Automation answer not sent: " + e.Message);
			}
			catch (ObjectDisposedException e)
			{
				Debug.LogWarning("Automation answer not sent: " + e.Message);
			}
		}
	}
}
