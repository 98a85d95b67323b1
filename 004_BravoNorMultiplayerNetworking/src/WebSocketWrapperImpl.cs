/*
 * Wraps a WebSocketSharp socket so that its events reach the registered callbacks on the main
 * thread. Socket events and debug logging are sent through the action router instead of running on
 * the socket's own threads. Each Register call replaces one stored callback. ConnectAsync creates
 * the socket and hooks its events, so the Send and Close methods need a prior ConnectAsync, or
 * they hit a null socket. Destroy clears the callbacks on the main thread and disposes the socket
 * there.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using WebSocketSharp;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;

namespace BravoNor.Multiplayer.Networking
{
	public class WebSocketWrapperImpl : IWebSocketWrapper
	{
        private readonly IActionRouter ActionRouter;
        private readonly ChannelLogger Logger;

		private WebSocket _webSocket;
        private Action _OnOpenAction;
        private MessageHandler _OnMessageAction;
        private Action<Exception, string> _OnErrorAction;
        private Action _OnCloseAction;

        [Construct]
		public WebSocketWrapperImpl(IActionRouter actionRouter, ChannelLogger logger)
		{
            ActionRouter = actionRouter;
            Logger = logger;
		}

		public void ConnectAsync(string url)
		{
            Logger.LogDebug("PVP", $"Connecting to {url}");
            // Each call creates a new socket and hooks handlers to it. The earlier socket, if any,
            // is not closed here.
            _webSocket = new WebSocket(url);
			_webSocket.OnOpen += OnOpen;
			_webSocket.OnMessage += OnMessage;
			_webSocket.OnError += OnError;
			_webSocket.OnClose += OnClose;
			_webSocket.ConnectAsync();
		}

		public void SendAsync(string data)
		{
			Log($"Sending string {data}");
            _webSocket.SendAsync(data, OnSendAsyncComplete);
		}

		public void SendAsync(byte[] serializedBytes)
		{
			Log($"Sending bytes");
            _webSocket.SendAsync(serializedBytes, OnSendAsyncComplete);
		}

		public void CloseAsync()
		{
            _webSocket.CloseAsync();
		}

        public void Destroy()
        {
            // Teardown runs on the main thread, after main-thread actions that are already queued.
            ActionRouter.RouteActionToMainThread(ScheduledDestroy);
        }

        public void RegisterOnMessage(MessageHandler onMessage)
        {
            _OnMessageAction = onMessage;
        }

        public void RegisterOnConnected(Action onConnected)
        {
            _OnOpenAction = onConnected;
        }

        public void RegisterOnError(Action<Exception, string> onError)
        {
            _OnErrorAction = onError;
        }

        public void RegisterOnClose(Action onClose)
        {
            _OnCloseAction = onClose;
        }

        /// <summary>
        /// The field is checked at event time and again inside the routed action, because
        /// ScheduledDestroy may null it before the action runs, and then the message is dropped.
        /// </summary>
        private void OnMessage(object sender, MessageEventArgs e)
        {
            if (_OnMessageAction != null)
            {
                ActionRouter.RouteActionToMainThread(() => _OnMessageAction?.Invoke(e.RawData));
            }
        }

        private void OnSendAsyncComplete(bool result)
		{
			Log($"SendAsync complete: {result}");
		}

		private void Log(string message)
		{
            // Logging is routed too, since these methods can run on the socket's threads.
            ActionRouter.RouteActionToMainThread(() => Logger.LogDebug("PVP", message));
        }

		private void OnClose(object sender, CloseEventArgs e)
		{
			Log($"Websocket OnClose");
			if (_OnCloseAction != null)
			{
				// The delegate passed here is the one stored at routing time, so clearing the
				// field afterwards does not stop a close callback that is already queued. OnOpen
				// behaves the same way.
				ActionRouter.RouteActionToMainThread(_OnCloseAction);
			}
        }

		private void OnError(object sender, ErrorEventArgs e)
		{
			Log($"Websocket OnError {e.Message}");
			if (_OnErrorAction != null)
			{
				ActionRouter.RouteActionToMainThread(() => _OnErrorAction?.Invoke(e.Exception, e.Message));
			}
        }

		private void OnOpen(object sender, EventArgs e)
		{
			Log($"Websocket Connected");
			if (_OnOpenAction != null)
			{
                ActionRouter.RouteActionToMainThread(_OnOpenAction);
			}
        }

        private void ScheduledDestroy()
        {
            // Does nothing if ConnectAsync was never called.
            if (_webSocket == null) return;
            _OnCloseAction = null;
            _OnOpenAction = null;
            _OnMessageAction = null;
            _OnErrorAction = null;
            ((IDisposable)_webSocket)?.Dispose();
        }
    }
}
