using MQTTPublisher;
using Newtonsoft.Json;
using System.Text.Json;

namespace MqttPublisher
{
    public static class JSONHelper
    {
        /// <summary>
        /// Serialize the Model to JSON string
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string SerializeDtoToJSON(Object model)
        {
            // System.Text.Json with default options: names keep their declared case, e.g.
            // {"Message":"hi"}.
            return System.Text.Json.JsonSerializer.Serialize(model);
        }

        /// <summary>
        /// De-Serialize the JSON string to the Model
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static T DeSerializeDtoToJSON<T>(string model)
        {
            // Reads with Newtonsoft.Json, unlike the writer above.
            return JsonConvert.DeserializeObject<T>(model);
        }
    }
}
