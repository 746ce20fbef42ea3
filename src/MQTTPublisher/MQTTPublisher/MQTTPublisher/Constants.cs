/*
 * Holds the shared MQTT topic names for the UI POST queues, plus the number of seconds between
 * local broker reconnect checks.
 */
namespace MQTTPublisher
{
    public static class Constants
    {

        #region Topics

        public static string UIPublisherQueueName = "UI_HW_JalnerioService_POST";
        public static string MobileUIPublisherQueueName = "MOBUI_HW_JalnerioService_POST";
        public static string GCSUIPublisherQueueName = "UI_GCS_JalnerioService_POST";
        public static int PingAsyncDurationInSeconds = 10;

        #endregion
    }
}
