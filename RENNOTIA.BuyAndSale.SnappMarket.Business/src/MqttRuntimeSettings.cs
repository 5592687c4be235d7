/*
 * Plain mutable holder for MQTT connection options: broker endpoint, credentials, client id,
 * topic, TLS flag, keep-alive, QoS level, timeout, clean-session flag and payload size limit, with
 * no defaults or checks.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    internal sealed class MqttRuntimeSettings
    {
        public string BrokerHost { get; set; }
        public int BrokerPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public string Topic { get; set; }
        public bool UseTls { get; set; }
        public int KeepAliveSeconds { get; set; }
        public byte QosLevel { get; set; }
        public int Timeout { get; set; }
        public bool CleanSession { get; set; }
        public int MaxPayloadBytes { get; set; }
    }
}
