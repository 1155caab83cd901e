// Stand-in for the fastJSON library: JSON.ToObject<T> handed to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace fastJSON
{
    public static class JSON
    {
        // Public fields filled by name, case as written; unknown keys are skipped and numbers
        // written as strings are read into number fields, as fastJSON does.
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
        };

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, s_options);
        }
    }
}
