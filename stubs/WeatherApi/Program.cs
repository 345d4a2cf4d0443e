/*
 * Stand-in for the SmartWeather data API (http://webapi.weather.com.cn/data/) that
 * SmartWeather.GetWeather calls, which cannot be reached here. The back end reaches it through the
 * standard http_proxy setting. It checks the signed key as the service does and answers observe,
 * index and forecast3d from its own data file, areas.json. Settings: AppId, ShortAppId and
 * PrivateKey, defaulting to the placeholders in SmartWeather.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
string appId = builder.Configuration["AppId"] ?? "YOUR_APP_ID";
string shortAppId = builder.Configuration["ShortAppId"] ?? "YOUR_APP_ID_PREFIX";
string privateKey = builder.Configuration["PrivateKey"] ?? "YOUR_PRIVATE_KEY";
JsonNode areas = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "areas.json")));
WebApplication app = builder.Build();

app.MapGet("/data/", (string areaid, string type, string date, string appid, string key) =>
{
    // The client signs the query with its full appid, keyed by the private key, and sends the short one.
    string signed = "http://webapi.weather.com.cn/data/?areaid=" + areaid + "&type=" + type + "&date=" + date + "&appid=" + appId;
    string expected = Convert.ToBase64String(HMACSHA1.HashData(Encoding.UTF8.GetBytes(privateKey), Encoding.UTF8.GetBytes(signed)));
    if (appid != shortAppId || key != expected)
    {
        return Results.StatusCode(StatusCodes.Status403Forbidden);
    }
    JsonNode area = areas[areaid];
    if (area == null)
    {
        return Results.NotFound();
    }
    JsonObject answer;
    switch (type)
    {
        case "observe":
            answer = new JsonObject { ["l"] = area["l"].DeepClone() };
            break;
        case "index":
            answer = new JsonObject { ["i"] = area["i"].DeepClone() };
            break;
        case "forecast3d":
            answer = new JsonObject { ["c"] = area["c"].DeepClone(), ["f"] = area["f"].DeepClone() };
            break;
        default:
            return Results.BadRequest();
    }
    return Results.Text(answer.ToJsonString(), "application/json; charset=utf-8");
});

app.Run();
