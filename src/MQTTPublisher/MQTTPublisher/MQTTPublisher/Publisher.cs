/*
 * Keeps two MQTT connections on port 1883: one to a broker on localhost and one to a broker at
 * this machine's first IPv4 address, both using credentials from the MQTT_USERNAME and
 * MQTT_PASSWORD environment variables. PublishAsync sends each message to whichever of the two is
 * usable. EstablishLocalConnection and EstablishMobileConnection must run first, because they
 * build the options, connect once by blocking, and start timers. Those timers call
 * ConnectToMqttAsync or ConnectToMobileMqttAsync to reconnect a dropped client and re-subscribe
 * its UI POST topics. Static flags shared by these methods mark a connect in progress and record a
 * failed connect, which PublishAsync checks before sending.
 */
using LogHelper;
using MQTTnet;
using MQTTPublisher;
using System.Net;
using System.Net.Sockets;

namespace MqttPublisher
{
    public static class Publisher
    {
        private static MqttClientFactory factory = new MqttClientFactory();
        public static IMqttClient client = factory.CreateMqttClient();
        public static IMqttClient mobClient = factory.CreateMqttClient();
        /// <summary>
        /// These options stay null until the matching Establish method builds them, and the timer
        /// callbacks reuse them for every reconnect.
        /// </summary>
        public static MqttClientOptions options;
        public static MqttClientOptions moboptions;
        /// <summary>
        /// The timers are held in static fields so they stay referenced and keep firing; Dispose
        /// releases them.
        /// </summary>
        public static System.Threading.Timer checkClickLocalConnection;
        public static System.Threading.Timer checkClickMobileConnection;

        /// <summary>
        /// Each flag is set while a connect is under way and cleared in finally, so an Establish
        /// call or a timer tick can see that an attempt is already running.
        /// </summary>
        private static bool _isLocalConnecting = false;
        private static bool _isMobileConnecting = false;
        /// <summary>
        /// Each flag is set when a connect attempt throws and cleared once a connect call returns;
        /// while it is set, PublishAsync skips that client even if the client reports being
        /// connected.
        /// </summary>
        private static bool _isLocalMQTTError = false;
        private static bool _isMobileMQTTError = false;
        /// <summary>
        /// Establish MQTT connection with MQTT broker.
        /// </summary>
       
        public static void EstablishLocalConnection()
        {
            try
            {
                if (_isLocalConnecting)//Preventing repeated attempts to connect when it is in process
                {
                    LOGGER.Trace(LOG_LEVEL.INFO, $"Connection attempt of local MQTT already in progress. :");
                    return;
                }
                // The will message asks the broker to publish an offline status on the
                // health-check topic if this connection drops without a clean disconnect. A clean
                // session means the broker keeps no subscriptions between connections, which is
                // why the reconnect path subscribes again each time.
                options = new MqttClientOptionsBuilder()
             .WithTcpServer("localhost", 1883, AddressFamily.Unspecified)
            .WithCredentials(Environment.GetEnvironmentVariable("MQTT_USERNAME"), Environment.GetEnvironmentVariable("MQTT_PASSWORD"))
        .WithKeepAlivePeriod(TimeSpan.FromMinutes(1.0))//default 15 mins
        .WithWillTopic("SW_UI_HealthCheck_GET")
        .WithWillPayload("{ \"Status\": \"offline\"}")
        .WithWillRetain(false)
        .WithCleanSession(true).Build();
                try
        {
            _isLocalConnecting = true;
            if (!client.IsConnected)
            {
                // Result blocks the caller until the connect finishes, and a failure surfaces as
                // an exception caught below; this path connects without subscribing to any topic.
                _ = client.ConnectAsync(options, CancellationToken.None).Result;
                _isLocalMQTTError = false;
            }
        }
        catch (Exception ex)
        {
            _isLocalMQTTError = true;
            LOGGER.Trace(LOG_LEVEL.ERROR, $"MQTT Publisher EstablishConnection :" + ex.ToString());
        }
        finally
        {
            // The guard is cleared in finally so a failed connect cannot leave it set. The timer
            // below then starts whether or not this attempt succeeded, with a zero due time, so
            // its first check runs at once and then every PingAsyncDurationInSeconds (10) seconds.
            _isLocalConnecting = false;
        }

        // Check Mqtt Connection Status for every 10 secs.
         checkClickLocalConnection = new System.Threading.Timer(CheckLocalConnectionStatus, null, TimeSpan.Zero, TimeSpan.FromSeconds(Constants.PingAsyncDurationInSeconds));
            }
            catch (Exception ex)
            {
                LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection :" + ex.ToString());
            }
        }

        public static void EstablishMobileConnection()
        {
            try
            {
                if (_isMobileConnecting)//Preventing repeated attempts to connect when it is in process
                {
                    LOGGER.Trace(LOG_LEVEL.INFO, $"Connection attempt of Mobile MQTT already in progress. :");
                    return;
                }

                // Resolves this machine's own host name and takes the first IPv4 entry, so the
                // mobile broker is reached through that address rather than localhost; with
                // several adapters, the choice follows the order the resolver returns.
                var mobileIPAddress = Dns.GetHostEntry(Dns.GetHostName())
                                     .AddressList
                                     .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
                // Returning here builds no options and starts no timer, so moboptions keeps its
                // earlier value, which is null on a first call.
                if (mobileIPAddress == null)
                {
                    LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher : No IPv4 address for the local machine was found.");
                    return;
                }

                // Uses the same port, keep-alive and credentials as the local options, but sets no
                // will topic or payload.
                moboptions = new MqttClientOptionsBuilder()
                                .WithTcpServer(mobileIPAddress.ToString(),1883, AddressFamily.Unspecified)
                                .WithKeepAlivePeriod(TimeSpan.FromMinutes(1.0))//default 15 mins
                                .WithCredentials(Environment.GetEnvironmentVariable("MQTT_USERNAME"), Environment.GetEnvironmentVariable("MQTT_PASSWORD"))
                                .WithWillRetain(false)
                                .WithCleanSession(true)
                                .Build();

                try
                {
                    _isMobileConnecting = true;
                    if (!mobClient.IsConnected)
                    {
                        _ = mobClient.ConnectAsync(moboptions, CancellationToken.None).Result;
                        _isMobileMQTTError = false;
                    }
                }
                catch (Exception ex)
                {
                    _isMobileMQTTError = true;
                    LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection :" + ex.ToString());
                }
                finally
                {
                    _isMobileConnecting = false;
                }
                // Check Mqtt Connection Status for every 1 minute.
                checkClickMobileConnection = new System.Threading.Timer(CheckMobileConnectionStatus, null, TimeSpan.Zero, TimeSpan.FromMinutes(1));

            }
            catch (Exception ex)
            {
                LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection :" + ex.ToString());
            }
        }

        /// <summary>
        /// Connect to MQTT broker, to publish and subscribe the messages locally.
        /// </summary>
        private static async void CheckLocalConnectionStatus(object state)
        {
           // The timer needs a void callback, so this method is async void and the timer does not
           // wait for it. Ticks can therefore overlap, and the guard at the top of
           // ConnectToMqttAsync is the only check against that.
           await ConnectToMqttAsync();
        }

        public static async Task ConnectToMqttAsync()
        {
            // Returns early only when an attempt is flagged as running and the client is already
            // connected; if the client is disconnected, the method goes on even while another
            // attempt holds the flag.
            if (_isLocalConnecting && client.IsConnected)//Preventing repeated attempts to connect when it is in process
            {
                LOGGER.Trace(LOG_LEVEL.INFO, $"Connection attempt of local MQTT already in progress. :");
                return;
            }

            try
            {
                _isLocalConnecting = true;
                if (!client.IsConnected)
                {
                    LOGGER.Trace(LOG_LEVEL.INFO, $"Connected from checklocalconnection");
                    // The session is clean, so the broker has dropped earlier subscriptions; after
                    // reconnecting, both UI POST topics are unsubscribed and then subscribed
                    // again.
                    var mqttConnectStatus = await client.ConnectAsync(options, CancellationToken.None);
                    await client.UnsubscribeAsync(Constants.UIPublisherQueueName);
                    await client.UnsubscribeAsync(Constants.GCSUIPublisherQueueName);

                    // The error flag is cleared as soon as ConnectAsync returns, before the result
                    // code is checked, so only an exception keeps PublishAsync from using this
                    // client.
                    _isLocalMQTTError = false;
                    if (mqttConnectStatus.ResultCode == MqttClientConnectResultCode.Success)
                    {
                        await client.SubscribeAsync(new MQTTnet.MqttTopicFilterBuilder().WithTopic(Constants.UIPublisherQueueName).Build());
                        await client.SubscribeAsync(new MQTTnet.MqttTopicFilterBuilder().WithTopic(Constants.GCSUIPublisherQueueName).Build());
                    }
                    else
                    {
                        LOGGER.Trace(LOG_LEVEL.ERROR, "Unable to re-subscribe to POST queue - client not connected");
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in connecting, unsubscribing or subscribing lands here and stops
                // publishing to the local client until a later connect returns.
                _isLocalMQTTError = true;
                LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection :" + ex.ToString());
            }
            finally
            {
                _isLocalConnecting = false;
            }
        }

        /// <summary>
        /// Connect to MQTT broker, to publish and subscribe the messages to mobile.
        /// </summary>
        public static async void CheckMobileConnectionStatus(object state)
        {
            await ConnectToMobileMqttAsync();
        }

        public static async Task ConnectToMobileMqttAsync()
        {
            // This is the same guard as on the local path: it returns only when an attempt is
            // flagged and the mobile client is already connected.
            if (_isMobileConnecting && mobClient.IsConnected)//Preventing repeated attempts to connect when it is in process
            {
                LOGGER.Trace(LOG_LEVEL.INFO, $"Connection attempt of Mobile MQTT already in progress. :");
                return;
            }

            try
            {

                _isMobileConnecting = true;
                if (!mobClient.IsConnected)
                {
                    // Mirrors the local reconnect, but uses moboptions and re-subscribes only the
                    // mobile UI POST topic.
                    var mobMqttConnectStatus = await mobClient.ConnectAsync(moboptions, CancellationToken.None);
                    await mobClient.UnsubscribeAsync(Constants.MobileUIPublisherQueueName);
                    _isMobileMQTTError = false;
                    if (mobMqttConnectStatus.ResultCode == MqttClientConnectResultCode.Success)
                    {
                        await mobClient.SubscribeAsync(new MQTTnet.MqttTopicFilterBuilder().WithTopic(Constants.MobileUIPublisherQueueName).Build());
                    }
                    else
                    {
                        LOGGER.Trace(LOG_LEVEL.ERROR, "Unable to re-subscribe to mobile POST queue - client not connected");
                    }
                }
            }
            catch (Exception ex)
            {
                _isMobileMQTTError = true;
                LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection :" + ex.ToString());
            }
            finally
            {
                _isMobileConnecting = false;
            }
        }

        /// <summary>
        /// Method to Publish the Messages with the given topic
        /// </summary>
        /// <param name="message"></param>
        public static void PublishAsync(string topic, string message)
        {
            try
            {
                // The message is built once, and the same instance is sent to both clients.
                var applicationMessage = new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(message).Build();

                try
                {
                    // A client that is disconnected or flagged with a connect error is skipped,
                    // and the message is not kept for later.
                    if (client.IsConnected && !_isLocalMQTTError)
                    {
                        // Result blocks until the publish completes, so despite its name this
                        // method returns only after both sends have been tried.
                        _ = client.PublishAsync(applicationMessage, CancellationToken.None).Result;

                    }
                }
                catch (Exception ex)
                {
                    LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection for local system :" + ex.ToString());
                }
                // Separate try blocks mean a failed local send still lets the mobile send go
                // ahead.
                try
                {
                    if (mobClient.IsConnected && !_isMobileMQTTError)
                    {
                        _ = mobClient.PublishAsync(applicationMessage, CancellationToken.None).Result;
                    }
                }
                catch (Exception ex)
                {
                    LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher EstablishConnection for Mobile:" + ex.ToString());
                }

            }
            catch (Exception ex)
            {
                LOGGER.Trace(LOG_LEVEL.ERROR, "MQTT Publisher PublishAsync :" + ex.ToString());
            }
        }
        /// <summary>
        /// This flag makes Dispose run its teardown at most once.
        /// </summary>
        private static bool _disposed = false;
        public static void Dispose()
        {
            if (_disposed)
            {
                return; // If already disposed, do nothing
            }

            try
            {
                if (client != null && client.IsConnected)
                {
                    // DisconnectAsync is started but not awaited, and Dispose follows immediately.
                    client.DisconnectAsync();
                }

                client?.Dispose();

                if (mobClient != null && mobClient.IsConnected)
                {
                    mobClient.DisconnectAsync();
                }

                mobClient?.Dispose();
                // Stopping the timers ends the periodic reconnect checks.
                checkClickLocalConnection?.Dispose();
                checkClickMobileConnection?.Dispose();
            }
            catch (Exception ex)
            {
                LOGGER.Trace(LOG_LEVEL.ERROR, $"MQTT Publisher Dispose: " + ex.ToString());
            }
            finally
            {
                // The flag is set in finally, so a teardown that threw is not attempted again.
                _disposed = true; // Mark as disposed to prevent double disposal
            }
        }
    }
}
