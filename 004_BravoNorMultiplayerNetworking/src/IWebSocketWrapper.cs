/*
 * Socket wrapper with one registered callback each for message, connect, error and close, plus
 * asynchronous connect, text or byte sends, close and teardown.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public interface IWebSocketWrapper
    {
        void RegisterOnMessage(MessageHandler onMessage);
        void RegisterOnConnected(Action onConnected);
        void RegisterOnError(Action<Exception, string> onError);
        void RegisterOnClose(Action onClose);
        void ConnectAsync(String url);
        void SendAsync(string data);
        void SendAsync(byte[] serializedBytes);
        void CloseAsync();
        void Destroy();
	}
}
