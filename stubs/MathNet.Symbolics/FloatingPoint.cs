/*
 * Stand-in for MathNet.Symbolics.FloatingPoint (the MathNet.Symbolics library is not served by the
 * package registries here), written from the callers in UHPC Control: a channel's custom variables
 * are held as FloatingPoint values (NewReal, RealValue, implicit from double), and snapshot files
 * store them through Newtonsoft.Json as {"Case":"Real","Fields":[x]}, the form the library's
 * union type is written in; the converter below reads and writes that form.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MathNet.Symbolics
{
    [JsonConverter(typeof(FloatingPointJsonConverter))]
    public sealed class FloatingPoint
    {
        private FloatingPoint(double value)
        {
            RealValue = value;
        }

        public double RealValue { get; }

        public static FloatingPoint NewReal(double value)
        {
            return new FloatingPoint(value);
        }

        public static implicit operator FloatingPoint(double value)
        {
            return NewReal(value);
        }
    }

    internal sealed class FloatingPointJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(FloatingPoint);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartObject();
            writer.WritePropertyName("Case");
            writer.WriteValue("Real");
            writer.WritePropertyName("Fields");
            writer.WriteStartArray();
            writer.WriteValue(((FloatingPoint)value).RealValue);
            writer.WriteEndArray();
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            JObject union = JObject.Load(reader);
            JArray fields = union["Fields"] as JArray;
            if ((string)union["Case"] != "Real" || fields == null || fields.Count != 1)
            {
                throw new JsonSerializationException("Only the Real case of FloatingPoint is supported: " + union.ToString(Formatting.None));
            }
            return FloatingPoint.NewReal(fields[0].Value<double>());
        }
    }
}
