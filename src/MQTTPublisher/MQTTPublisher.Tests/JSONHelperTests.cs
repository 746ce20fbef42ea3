/*
 * Round-trips a small DTO through JSONHelper and checks that both properties come back unchanged.
 */
using MqttPublisher;
using Xunit;

namespace MQTTPublisher.Tests
{
    public class JSONHelperTests
    {
        public class SampleDto
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void SerializesAndDeserializesDto()
        {
            var json = JSONHelper.SerializeDtoToJSON(new SampleDto { Name = "wheel", Count = 3 });
            // Deserializing into SampleDto shows that a string property and an int property both
            // survive the trip.
            var dto = JSONHelper.DeSerializeDtoToJSON<SampleDto>(json);
            Assert.Equal("wheel", dto.Name);
            Assert.Equal(3, dto.Count);
        }
    }
}
