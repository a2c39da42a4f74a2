// Stand-in for NiceJson: the JSON node types (the game only passes them on).
namespace NiceJson
{
    public abstract class JsonNode
    {
    }

    public class JsonObject : JsonNode
    {
    }
}
