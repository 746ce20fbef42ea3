/*
 * Runs one end-to-end check of the static Publisher against an MQTT broker on localhost:1883. A
 * separate subscriber queues every payload it receives on the test topic, so deliveries from both
 * Publisher connections can be counted. The steps share Publisher's static state and must run in
 * this order: connect, publish, reconnect, dispose.
 */
using MQTTnet;
using MqttPublisher;
using System.Collections.Concurrent;
using Xunit;

namespace MQTTPublisher.Tests
{
    public class PublisherTests
    {
        private const string Topic = "MQTTPublisher/Tests";

        /// <summary>
        /// Publisher is static and Dispose is final, so connecting, publishing, reconnecting and disposing run here in order
        /// </summary>
        [Fact]
        public async Task ConnectsPublishesToBothReconnectsAndDisposes()
        {
            var received = new ConcurrentQueue<string>();
            using var subscriber = new MqttClientFactory().CreateMqttClient();
            subscriber.ApplicationMessageReceivedAsync += e =>
            {
                received.Enqueue(e.ApplicationMessage.ConvertPayloadToString());
                return Task.CompletedTask;
            };
            await subscriber.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("localhost", 1883).Build());
            await subscriber.SubscribeAsync(Topic);

            // These are set before connecting, and the asserts below expect the connection options
            // to carry them.
            Environment.SetEnvironmentVariable("MQTT_USERNAME", "tests_user");
            Environment.SetEnvironmentVariable("MQTT_PASSWORD", "tests_password");
            Publisher.EstablishLocalConnection();
            Publisher.EstablishMobileConnection();
            Assert.True(Publisher.client.IsConnected);
            Assert.True(Publisher.mobClient.IsConnected);
            Assert.Equal("tests_user", Publisher.options.Credentials.GetUserName(Publisher.options));
            Assert.Equal("tests_password"u8.ToArray(), Publisher.moboptions.Credentials.GetPassword(Publisher.moboptions));

            var payload = JSONHelper.SerializeDtoToJSON(new { Message = "hello" });
            Publisher.PublishAsync(Topic, payload);
            // Polls up to 50 times at 100 ms (about 5 seconds) and stops early once both copies
            // have arrived.
            for (int i = 0; i < 50 && received.Count < 2; i++) await Task.Delay(100);
            Assert.Equal(new[] { payload, payload }, received);

            var log = Path.Combine(AppContext.BaseDirectory, FILE.LOGFILENAME);
            // Emptying the log first means the Contains check only sees lines written by the
            // reconnect.
            File.WriteAllText(log, "");
            await Publisher.client.DisconnectAsync();
            await Publisher.ConnectToMqttAsync();
            Assert.True(Publisher.client.IsConnected);
            Assert.Contains("Connected from checklocalconnection", File.ReadAllText(log));

            Publisher.Dispose();
            // A second Dispose is expected not to throw, and a publish after disposal must deliver
            // nothing, so the count stays at 2.
            Publisher.Dispose();
            Publisher.PublishAsync(Topic, payload);
            await Task.Delay(500);
            Assert.Equal(2, received.Count);
        }
    }
}
