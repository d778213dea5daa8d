// Part of the stand-in servers: the news feed. data/news.json holds the entries of each feed id
// (41 press, 42 social), newest first; a page holds 10 of them in the feed's JSON shape, where
// every value sits in a list, with links to the previous and next page.
using System.Text.Json.Nodes;

static class NewsFeed
{
    const int PageSize = 10;

    public static string Page(string file, string id, int page)
    {
        var entries = JsonNode.Parse(File.ReadAllText(file))[id ?? ""]?.AsArray();
        if (entries == null || page < 1) return null;
        var items = new JsonArray();
        foreach (var entry in entries.Skip((page - 1) * PageSize).Take(PageSize))
        {
            var html = new JsonObject { ["text"] = List(Value(entry["text"])) };
            if (entry["image"] != null)
            {
                html["images"] = List(new JsonObject
                {
                    ["image"] = entry["image"]["url"]?.DeepClone(),
                    ["imagealt"] = entry["image"]["alt"]?.DeepClone(),
                    ["imagetitle"] = entry["image"]["title"]?.DeepClone(),
                    ["attr"] = new JsonObject { ["caption"] = entry["image"]["caption"]?.DeepClone() }
                });
            }
            if (entry["video"] != null)
            {
                html["video"] = List(new JsonObject { ["attr"] = entry["video"].DeepClone() });
            }
            items.Add(new JsonObject
            {
                ["newsuid"] = List(Value(entry["id"])),
                ["title"] = List(Value(entry["title"])),
                ["feedurl"] = List(Value(entry["feedurl"])),
                ["date"] = List(Value(entry["date"])),
                ["istop"] = List(Value(entry["top"] ?? 0)),
                ["htmlcontent"] = List(html)
            });
        }
        var pagination = new JsonObject();
        if (page > 1) pagination["previous"] = Link(id, page - 1);
        if (page * PageSize < entries.Count) pagination["next"] = Link(id, page + 1);
        var news = new JsonObject { ["pagination"] = List(pagination), ["entries"] = items };
        return new JsonObject { ["content"] = new JsonObject { ["body"] = List(new JsonObject { ["news"] = List(news) }) } }.ToJsonString();
    }

    static JsonArray Link(string id, int page) =>
        List(new JsonObject { ["a"] = List(new JsonObject { ["attr"] = new JsonObject { ["href"] = $"index.php/?id={id}&json=1&page={page}" } }) });

    static JsonObject Value(JsonNode value) => new JsonObject { ["val"] = value?.DeepClone() };

    static JsonArray List(JsonNode node) => new JsonArray(node);
}
