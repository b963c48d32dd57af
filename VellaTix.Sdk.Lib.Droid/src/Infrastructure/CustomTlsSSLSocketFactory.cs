/*
 * Wraps the platform's default SSL socket factory. Every CreateSocket overload delegates to it and
 * then limits the new socket's enabled protocols to the supported ones whose names don't start
 * with SSL. Cipher suite queries pass straight through. Disposing this factory also disposes the
 * wrapped one.
 */
using System;
using System.Linq;
using Java.Net;
using Javax.Net.Ssl;

namespace VellaTix.Sdk.Lib.Droid.Infrastructure
{
	/// <summary>
	/// A socket factory which enables every TLS protocol supported by the platform on the sockets it creates.
	/// </summary>
	public class CustomTlsSSLSocketFactory : SSLSocketFactory 
	{
		/// <summary>
		/// Shared delegate for all overloads, taken from SSLSocketFactory.Default when the instance
		/// is created.
		/// </summary>
		private readonly SSLSocketFactory factory = (SSLSocketFactory)SSLSocketFactory.Default;

		public override string[] GetDefaultCipherSuites()
		{
			return factory.GetDefaultCipherSuites();
		}

		public override string[] GetSupportedCipherSuites()
		{
			return factory.GetSupportedCipherSuites();
		}

		public override Socket CreateSocket(InetAddress address, int port, InetAddress localAddress, int localPort)
		{
			var socket = factory.CreateSocket(address, port, localAddress, localPort) as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		public override Socket CreateSocket(InetAddress host, int port)
		{
			var socket = factory.CreateSocket(host, port) as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		public override Socket CreateSocket(string host, int port, InetAddress localHost, int localPort)
		{
			var socket = factory.CreateSocket(host, port, localHost, localPort) as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		public override Socket CreateSocket(string host, int port)
		{
			var socket = factory.CreateSocket(host, port) as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		public override Socket CreateSocket(Socket s, string host, int port, bool autoClose)
		{
			var socket = factory.CreateSocket(s, host, port, autoClose) as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		public override Socket CreateSocket()
		{
			var socket = factory.CreateSocket() as SSLSocket;

			EnableTlsProtocols(socket);

			return socket;
		}

		private static void EnableTlsProtocols(SSLSocket socket)
		{
			// If the cast to SSLSocket fails, socket is null, so the chain yields null and nothing
			// changes. The prefix test ignores case, so both "SSLv3" and "sslv3" are dropped.
			var protocols = socket?.GetSupportedProtocols()?
				.Where(p => p != null && !p.StartsWith("SSL", StringComparison.OrdinalIgnoreCase))
				.ToArray();

			// If filtering leaves nothing, the socket keeps its default protocols rather than
			// being given an empty list.
			if (protocols != null && protocols.Length > 0)
			{
				socket.SetEnabledProtocols(protocols);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The wrapped factory is disposed before the base, whatever the value of disposing.
			factory.Dispose();
			base.Dispose(disposing);
		}
	}
}
