/*
 * Wraps an MQTTnet client so that one broker topic can be consumed as UTF-8 text events.
 * StartAsync validates the settings, then, under a single-entry semaphore, tears down any previous
 * client, builds and connects a new one and subscribes to the configured topic. StopAsync uses the
 * same semaphore, so starts and stops never overlap. Incoming messages are filtered by size,
 * decoded and raised as MessageReceived. A broker-side disconnect is raised as Disconnected. A
 * deliberate stop removes the handlers first, so it raises neither event.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Protocol;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
	// ===============================================================
	internal sealed class MqttNetClientAdapter : IDisposable
	{
		#region  Fields  ------------------------------------------------------
		/// <summary>
		/// One-slot semaphore that guards _client across StartAsync and StopAsync; StopAsyncCore
		/// expects the caller to hold it.
		/// </summary>
		private readonly SemaphoreSlim _stateLock = new SemaphoreSlim(1, 1);
		private IMqttClient _client;
		/// <summary>
		/// Upper bound checked in the receive handler; a value of 0 or less disables the size
		/// check.
		/// </summary>
		private int _maxPayloadBytes;
		#endregion
		#region  Events  -----------------------------------------------------
		public event EventHandler<MqttMessageEventArgs> MessageReceived;
		public event EventHandler Disconnected;
		#endregion
		#region  Properties  --------------------------------------------------
		// -----------------------------------------------------------
		public bool IsConnected { get { return _client != null && _client.IsConnected; } }
		#endregion
		#region  Methods  -----------------------------------------------------
		// -----------------------------------------------------------
		public async Task StartAsync(MqttRuntimeSettings settings, CancellationToken cancellationToken)
		{
			// Validation runs before the lock is taken, so bad settings throw without waiting on a
			// running start or stop.
			ValidateSetting(settings);
			// Assigned outside the lock, so the new limit also applies to a client that is already
			// connected when the call returns early below.
			_maxPayloadBytes = settings.MaxPayloadBytes;

			// WaitAsync sits outside the try, so a cancelled wait throws without reaching the
			// finally that releases a slot it never took.
			await _stateLock.WaitAsync(cancellationToken).ConfigureAwait(false);
			try
			{
				// Calling start while already connected is a no-op; the new settings are not
				// applied to the existing connection.
				if (_client != null && _client.IsConnected)
				{
					return;
				}

				// Disposes any stale, disconnected client before a fresh one replaces it.
				await StopAsyncCore(cancellationToken).ConfigureAwait(false);

				var factory = new MqttFactory();
				_client = factory.CreateMqttClient();
				_client.ApplicationMessageReceivedAsync += Client_ApplicationMessageReceivedAsync;
				_client.DisconnectedAsync += Client_DisconnectedAsync;

				var optionsBuilder = new MqttClientOptionsBuilder()
					.WithTcpServer(settings.BrokerHost, settings.BrokerPort, AddressFamily.Unspecified)
					.WithClientId(settings.ClientId)
					.WithCredentials(settings.UserName, settings.Password)
					.WithCleanSession(settings.CleanSession)
					.WithKeepAlivePeriod(TimeSpan.FromSeconds(settings.KeepAliveSeconds))
					.WithTimeout(TimeSpan.FromSeconds(settings.Timeout));

				if (settings.UseTls)
				{
					optionsBuilder.WithTlsOptions(o =>
					{
						o.UseTls();
					});
				}

				MqttClientOptions options = optionsBuilder.Build();
				await _client.ConnectAsync(options, cancellationToken).ConfigureAwait(false);

				// Maps the validated QoS byte (0 to 2) to the MQTTnet enum used for the single
				// topic subscription.
				var quality = ToQuality(settings.QosLevel);
				MqttClientSubscribeOptions subscribeOptions = new MqttClientSubscribeOptionsBuilder()
					.WithTopicFilter(filter =>
					{
						filter.WithTopic(settings.Topic)
							.WithQualityOfServiceLevel(quality);
					})
					.Build();

				await _client.SubscribeAsync(subscribeOptions, cancellationToken).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				LogMqtt(TraceEventType.Error, "Start failed: {0}", ex);
				try
				{
					// Cleanup uses CancellationToken.None so a cancelled start still disposes the
					// half-built client. If cleanup fails, both errors are thrown together;
					// otherwise the original exception is rethrown with its stack intact.
					await StopAsyncCore(CancellationToken.None).ConfigureAwait(false);
				}
				catch (Exception cleanupException)
				{
					throw new SgMultilineException(new List<Exception> { ex, cleanupException });
				}

				throw;
			}
			finally
			{
				_stateLock.Release();
			}
		}
		// -----------------------------------------------------------
		public async Task StopAsync(CancellationToken cancellationToken)
		{
			await _stateLock.WaitAsync(cancellationToken).ConfigureAwait(false);
			try
			{
				await StopAsyncCore(cancellationToken).ConfigureAwait(false);
			}
			finally
			{
				_stateLock.Release();
			}
		}
		// -----------------------------------------------------------
		private async Task StopAsyncCore(CancellationToken cancellationToken)
		{
			if (_client != null)
			{
				// Handlers are detached before disconnecting, so this intentional disconnect does
				// not raise Disconnected to subscribers.
				_client.ApplicationMessageReceivedAsync -= Client_ApplicationMessageReceivedAsync;
				_client.DisconnectedAsync -= Client_DisconnectedAsync;

				if (_client.IsConnected)
				{
					try
					{
						await _client.DisconnectAsync(new MqttClientDisconnectOptionsBuilder().Build(), cancellationToken);
					}
					catch (Exception ex)
					{
						// A failed disconnect is only logged, so disposal and clearing of _client
						// still happen.
						LogMqtt(TraceEventType.Warning, "Disconnect failed: {0}", ex);
					}
				}

				_client.Dispose();
				_client = null;
			}
		}
		// -----------------------------------------------------------
		public void Dispose()
		{
			if (_client != null)
			{
				_client.Dispose();
			}

			if (_stateLock != null)
			{
				_stateLock.Dispose();
			}
		}
		// -----------------------------------------------------------
		private Task Client_ApplicationMessageReceivedAsync(MqttApplicationMessageReceivedEventArgs e)
		{
			if (e == null)
			{
				return Task.CompletedTask;
			}

			try
			{
				var topic = e.ApplicationMessage == null ? string.Empty : e.ApplicationMessage.Topic;
				var payloadBytes = e.ApplicationMessage == null
					? null
					: ExtractPayload(e.ApplicationMessage.PayloadSegment);
				// Messages with no payload, or with a null ApplicationMessage, are dropped
				// silently.
				if (payloadBytes == null || payloadBytes.Length == 0)
				{
					return Task.CompletedTask;
				}

				// Example: with a limit of 1024, a 2048-byte message is logged with its topic and
				// dropped, while a 1024-byte message passes.
				if (_maxPayloadBytes > 0 && payloadBytes.Length > _maxPayloadBytes)
				{
					LogMqtt(
						TraceEventType.Warning,
						"Message rejected: payload size {0} bytes exceeds max {1} bytes. Topic={2}",
						payloadBytes.Length,
						_maxPayloadBytes,
						topic);
					return Task.CompletedTask;
				}

				var payload = Encoding.UTF8.GetString(payloadBytes);
				var handler = MessageReceived;
				if (handler != null)
				{
					// Subscribers run synchronously on the MQTTnet callback. Their exceptions are
					// caught below and logged, so they never reach the client library.
					handler.Invoke(this, new MqttMessageEventArgs(topic, payload));
				}
			}
			catch (Exception ex)
			{
				LogMqtt(TraceEventType.Warning, "Message processing failed: {0}", ex);
			}

			return Task.CompletedTask;
		}
		// -----------------------------------------------------------
		private Task Client_DisconnectedAsync(MqttClientDisconnectedEventArgs e)
		{
			var handler = Disconnected;
			if (handler != null)
			{
				handler.Invoke(this, EventArgs.Empty);
			}

			return Task.CompletedTask;
		}
		// -----------------------------------------------------------
		private static void LogMqtt(TraceEventType severity, string message, params object[] args)
		{
			// string.Format runs only when arguments are passed, so a message containing braces
			// but no arguments is logged as is.
			var formatted = args == null || args.Length == 0
				? message
				: string.Format(System.Globalization.CultureInfo.InvariantCulture, message, args);

			SgLogger.Log(new LogEntry
			{
				Message = "MqttAdapter: " + formatted,
				Severity = severity,
				Priority = 3,
				Categories = { severity == TraceEventType.Verbose ? "Debug" : "General" }
			});
		}
		// -----------------------------------------------------------
		private static MqttQualityOfServiceLevel ToQuality(byte qosLevel)
		{
			if (qosLevel == 0)
			{
				return MqttQualityOfServiceLevel.AtMostOnce;
			}

			if (qosLevel == 1)
			{
				return MqttQualityOfServiceLevel.AtLeastOnce;
			}

			// Any value above 1 maps here; ValidateSetting has already rejected values above 2.
			return MqttQualityOfServiceLevel.ExactlyOnce;
		}
		// -----------------------------------------------------------
		private static byte[] ExtractPayload(ArraySegment<byte> payloadSegment)
		{
			if (payloadSegment.Array == null || payloadSegment.Count <= 0)
			{
				return new byte[0];
			}

			// When the segment covers the whole backing array, that array is returned without a
			// copy.
			if (payloadSegment.Offset == 0 && payloadSegment.Count == payloadSegment.Array.Length)
			{
				return payloadSegment.Array;
			}

			// Example: a 10-byte array with Offset 2 and Count 5 yields a new 5-byte array holding
			// bytes 2 through 6.
			var payload = new byte[payloadSegment.Count];
			Buffer.BlockCopy(payloadSegment.Array, payloadSegment.Offset, payload, 0, payloadSegment.Count);
			return payload;
		}
		// -----------------------------------------------------------
		private void ValidateSetting(MqttRuntimeSettings settings)
		{
			// Checks run in order and the first failure throws. MaxPayloadBytes is not checked
			// here because any value is accepted: 0 or less simply means no limit.
			if (settings == null)
			{
				throw new InvalidOperationException("Snapp MQTT settings are not available.");
			}

			if (string.IsNullOrWhiteSpace(settings.BrokerHost))
			{
				throw new InvalidOperationException("Snapp MQTT broker host is not configured.");
			}

			// Accepts ports 1 through 65535.
			if (settings.BrokerPort <= 0 || settings.BrokerPort > 65535)
			{
				throw new InvalidOperationException("Snapp MQTT broker port is not valid.");
			}

			if (string.IsNullOrWhiteSpace(settings.ClientId))
			{
				throw new InvalidOperationException("Snapp MQTT ClientId is not configured.");
			}

			if (string.IsNullOrWhiteSpace(settings.UserName))
			{
				throw new InvalidOperationException("Snapp MQTT username is not configured.");
			}

			if (string.IsNullOrWhiteSpace(settings.Password))
			{
				throw new InvalidOperationException("Snapp MQTT password is not configured.");
			}

			if (string.IsNullOrWhiteSpace(settings.Topic))
			{
				throw new InvalidOperationException("Snapp MQTT topic is not configured.");
			}

			if (settings.KeepAliveSeconds <= 0)
			{
				throw new InvalidOperationException("Snapp MQTT KeepAliveSeconds must be a positive value.");
			}

			if (settings.Timeout <= 0)
			{
				throw new InvalidOperationException("Snapp MQTT Timeout must be a positive value.");
			}

			if (settings.QosLevel > 2)
			{
				throw new InvalidOperationException("Snapp MQTT QosLevel must be between 0 and 2.");
			}
		}
		#endregion
	}
	// ===============================================================
	internal sealed class MqttMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Topic and Payload are set only here and are read-only to consumers.
		/// </summary>
		public MqttMessageEventArgs(string topic, string payload)
		{
			Topic = topic;
			Payload = payload;
		}

		public string Topic { get; private set; }
		public string Payload { get; private set; }
	}
}
