using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Service;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
	// ===============================================================
	/// <summary>
	/// Receives the marketplace's orders on the configured receiver computer. Start logs in (the
	/// receiver-host gate), subscribes to the vendor's order topic on the broker, fetches the latest
	/// orders at once and again on every message, and pings the marketplace while it runs. Each new or
	/// changed order is stored as a new version of its code, acknowledged and announced to the UI.
	/// </summary>
	public sealed class SnappMarketOrderReceiver
	{
		#region  Fields  ------------------------------------------------------
		public const string NewOrderNotificationKey = "SnappMarket.NewOrder";
		private static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(60);
		private static readonly TimeSpan ReconnectDelay = TimeSpan.FromSeconds(10);
		private readonly SemaphoreSlim _stateLock = new SemaphoreSlim(1, 1);
		private readonly SemaphoreSlim _fetchLock = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Per order code, as last received: the stored row, its version and the order as the
		/// marketplace sent it. Used under _fetchLock.
		/// </summary>
		private readonly Dictionary<string, (int Id, int Version, string Text)> _received = new Dictionary<string, (int Id, int Version, string Text)>();
		private MqttNetClientAdapter _mqtt;
		private MqttRuntimeSettings _mqttSettings;
		private CancellationTokenSource _cts;
		private volatile bool _isRunning;
		#endregion
		#region  Properties  --------------------------------------------------
		/// <summary>
		/// Reading it has no side effect: nothing connects until Start.
		/// </summary>
		public static SnappMarketOrderReceiver Instance { get; } = new SnappMarketOrderReceiver();
		public bool IsRunning => _isRunning;
		#endregion
		#region  Methods  -----------------------------------------------------
		// -----------------------------------------------------------
		public async Task Start()
		{
			await _stateLock.WaitAsync().ConfigureAwait(false);
			try
			{
				if (_isRunning)
				{
					return;
				}

				var api = SnappMarketClientApi.Instance;
				await api.LoginAsync(true).ConfigureAwait(false);
				_cts = new CancellationTokenSource();
				_mqttSettings = BuildMqttSettings(api);
				_mqtt = new MqttNetClientAdapter();
				_mqtt.MessageReceived += Mqtt_MessageReceived;
				_mqtt.Disconnected += Mqtt_Disconnected;
				try
				{
					await _mqtt.StartAsync(_mqttSettings, _cts.Token).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					SnappMarketLog.Error("Receiver", "Broker connection failed: {0}", ex);
					await ReleaseMqttAsync().ConfigureAwait(false);
					throw new SnappMarketException(SnappMarketBusinessMessage.SnappMarketRequestFailed);
				}

				_isRunning = true;
				SnappMarketLog.Info("Receiver", "Started on topic {0}.", _mqttSettings.Topic);
				var token = _cts.Token;
				_ = Task.Run(() => PingLoopAsync(token));
				await FetchOrdersAsync(token).ConfigureAwait(false);
			}
			finally
			{
				_stateLock.Release();
			}
		}
		// -----------------------------------------------------------
		public async Task Stop()
		{
			await _stateLock.WaitAsync().ConfigureAwait(false);
			try
			{
				if (!_isRunning)
				{
					return;
				}

				_isRunning = false;
				_cts.Cancel();
				await ReleaseMqttAsync().ConfigureAwait(false);
				// Waits for a fetch in progress, so nothing is stored after Stop returns.
				await _fetchLock.WaitAsync().ConfigureAwait(false);
				_fetchLock.Release();
				SnappMarketLog.Info("Receiver", "Stopped.");
			}
			finally
			{
				_stateLock.Release();
			}
		}
		// -----------------------------------------------------------
		private async Task ReleaseMqttAsync()
		{
			_mqtt.MessageReceived -= Mqtt_MessageReceived;
			_mqtt.Disconnected -= Mqtt_Disconnected;
			await _mqtt.StopAsync(CancellationToken.None).ConfigureAwait(false);
			_mqtt.Dispose();
			_mqtt = null;
		}
		// -----------------------------------------------------------
		/// <summary>
		/// The broker comes from the SnappMarketBrokerUrl setting; the vendor code and the access
		/// token are the credentials, and the vendor's own topic carries its order messages.
		/// </summary>
		private static MqttRuntimeSettings BuildMqttSettings(SnappMarketClientApi api)
		{
			var broker = api.BrokerUri;
			var useTls = string.Equals(broker.Scheme, "mqtts", StringComparison.OrdinalIgnoreCase);
			return new MqttRuntimeSettings
			{
				BrokerHost = broker.Host,
				BrokerPort = broker.Port > 0 ? broker.Port : useTls ? 8883 : 1883,
				UseTls = useTls,
				UserName = api.VendorCode,
				Password = api.AccessToken,
				ClientId = "RENNOTIA-" + api.VendorCode + "-" + Environment.MachineName,
				Topic = "snappmarket/vendor/" + api.VendorCode + "/orders",
				KeepAliveSeconds = 60,
				QosLevel = 1,
				Timeout = 10,
				CleanSession = true,
				MaxPayloadBytes = 1024 * 1024
			};
		}
		// -----------------------------------------------------------
		private void Mqtt_MessageReceived(object sender, MqttMessageEventArgs e)
		{
			SnappMarketLog.Debug("Receiver", "Message on {0}: {1}", e.Topic, e.Payload);
			var token = _cts.Token;
			_ = Task.Run(() => FetchOrdersAsync(token));
		}
		// -----------------------------------------------------------
		/// <summary>
		/// A lost connection is retried with a fresh login until it is back or the receiver stops;
		/// the orders sent meanwhile are fetched once it is back.
		/// </summary>
		private void Mqtt_Disconnected(object sender, EventArgs e)
		{
			SnappMarketLog.Warning("Receiver", "Broker connection lost.");
			var token = _cts.Token;
			_ = Task.Run(async () =>
			{
				while (!token.IsCancellationRequested)
				{
					try
					{
						await Task.Delay(ReconnectDelay, token).ConfigureAwait(false);
						await SnappMarketClientApi.Instance.LoginAsync(true).ConfigureAwait(false);
						_mqttSettings.Password = SnappMarketClientApi.Instance.AccessToken;
						await _mqtt.StartAsync(_mqttSettings, token).ConfigureAwait(false);
						await FetchOrdersAsync(token).ConfigureAwait(false);
						return;
					}
					catch (Exception ex)
					{
						SnappMarketLog.Warning("Receiver", "Reconnect failed: {0}", ex.Message);
					}
				}
			});
		}
		// -----------------------------------------------------------
		private static async Task PingLoopAsync(CancellationToken token)
		{
			var service = ServiceFactory.Create<ISnappMarketOrderManagementService>();
			while (!token.IsCancellationRequested)
			{
				try
				{
					await service.SendPingAsync().ConfigureAwait(false);
					await Task.Delay(PingInterval, token).ConfigureAwait(false);
				}
				catch (Exception ex) when (!token.IsCancellationRequested)
				{
					SnappMarketLog.Warning("Receiver", "Ping failed: {0}", ex.Message);
					await Task.Delay(PingInterval, token).ContinueWith(t => { }).ConfigureAwait(false);
				}
				catch
				{
					return;
				}
			}
		}
		// -----------------------------------------------------------
		/// <summary>
		/// Fetches the orders of the last day (Tehran time, as the orders are stored) and stores each
		/// one that is new or changed. A failing order is logged and the others go on.
		/// </summary>
		private async Task FetchOrdersAsync(CancellationToken token)
		{
			await _fetchLock.WaitAsync().ConfigureAwait(false);
			try
			{
				if (token.IsCancellationRequested)
				{
					return;
				}

				var now = SnappMarketOrderDto.UtcToTehranNullableDateTime(DateTime.UtcNow) ?? DateTime.Now;
				DateTime from = now.AddDays(-1), to = now.AddMinutes(1);
				var orders = await SnappMarketClientApi.Instance.GetLatestOrders(from, to, token).ConfigureAwait(false);
				var business = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();
				// An order sent as last time, whose stored latest version nobody has changed since,
				// needs no further look.
				var latestVersions = business.FindLatestVersionByCode(from, to);
				foreach (var order in orders)
				{
					if (token.IsCancellationRequested)
					{
						return;
					}

					try
					{
						var text = JsonConvert.SerializeObject(order, SnappMarketClientApi.JsonSettings);
						if (_received.TryGetValue(order.Code ?? string.Empty, out var last) && last.Text == text &&
							latestVersions.TryGetValue(last.Id, out var version) && version == last.Version)
						{
							continue;
						}

						var row = await ReceiveOrderAsync(business, order).ConfigureAwait(false);
						_received[order.Code ?? string.Empty] = (row.SnappMarketOrderInvoiceID, row.Version, text);
					}
					catch (Exception ex)
					{
						SnappMarketLog.Error("Receiver", "Order {0} not received: {1}", order.Code, ex);
					}
				}
			}
			catch (Exception ex)
			{
				SnappMarketLog.Error("Receiver", "Fetching the latest orders failed: {0}", ex);
			}
			finally
			{
				_fetchLock.Release();
			}
		}
		// -----------------------------------------------------------
		/// <summary>
		/// An order equal to the stored latest version of its code is not stored again. A stored
		/// version the marketplace has not had an acknowledgement for is acknowledged and marked so.
		/// </summary>
		private static async Task<SnappMarketOrderInvoiceRow> ReceiveOrderAsync(ISnappMarketOrderInvoiceBusiness business, SnappMarketLatestOrderDto order)
		{
			var received = order.ToSnappMarketOrderInvoiceDataset();
			var stored = business.FindLatestByCode(received.SnappMarketOrderInvoice[0].Code);
			if (stored != null && stored.SnappMarketOrderInvoice.Count > 0)
			{
				business.FillChildern(stored);
			}

			if (stored == null || stored.SnappMarketOrderInvoice.Count == 0 || !received.IsEqualTo(stored))
			{
				business.Save(received);
				stored = received;
				var row = received.SnappMarketOrderInvoice[0];
				SnappMarketLog.Info("Receiver", "Order {0} stored as {1}.", row.Code, row.SnappMarketOrderInvoiceID);
				AppNotificationEvents.Raise(new EntityNotificationEventArgs
				{
					NotificationKey = NewOrderNotificationKey,
					EntityType = typeof(DsSnappMarketOrderInvoice),
					EntityId = row.SnappMarketOrderInvoiceID,
					EntityCode = row.Code,
					EntityTitle = row.FullName,
					Message = string.Format(SnappMarketBusinessMessage.NewSnappMarketOrderReceived.Title, row.Code),
					MultipleMessage = SnappMarketBusinessMessage.NewSnappMarketOrdersReceived.Title,
					NotificationImage = Resource.icon_snapp_market_start
				});
			}

			var storedRow = stored.SnappMarketOrderInvoice[0];
			if (storedRow.State == SnappMarketOrderInvoiceState.Sent || storedRow.State == SnappMarketOrderInvoiceState.Resent)
			{
				await ServiceFactory.Create<ISnappMarketOrderManagementService>().AckOrderAsync(storedRow.Code).ConfigureAwait(false);
				storedRow.State = SnappMarketOrderInvoiceState.AckReceived;
				business.Save(stored);
			}

			return storedRow;
		}
		#endregion
	}
}
