using MqttPublisher;

namespace Example
{
    /// <summary>
    /// Publishes each line of the standard input on the topic given as first argument
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Publisher.EstablishLocalConnection();
            Publisher.EstablishMobileConnection();
            Console.WriteLine($"Local connected: {Publisher.client.IsConnected}, Mobile connected: {Publisher.mobClient.IsConnected}");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Throws when no topic argument is given. Each input line goes out as a JSON
                // object with a single Message field.
                Publisher.PublishAsync(args[0], JSONHelper.SerializeDtoToJSON(new { Message = line }));
            }

            Publisher.Dispose();
        }
    }
}
