using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Selrerex.WX.Framework;

WebApplication app = WebApplication.Create(args);

// WeChat's server verifies the URL: echo echostr when the signature checks.
app.MapGet("/", (string signature, string timestamp, string nonce, string echostr) =>
    CheckSignature.Check(signature, timestamp, nonce) ? echostr : "");

// Each user message: parse the XML, answer through the repository, write the reply XML.
app.MapPost("/", async (HttpRequest request, string signature, string timestamp, string nonce) =>
{
    if (!CheckSignature.Check(signature, timestamp, nonce))
    {
        return Results.Empty;
    }
    string xml = await new StreamReader(request.Body).ReadToEndAsync();
    IResponseMessage reply = new ResponseMessageWrapper(MessageAnalysis.AnalysisRequest(xml)).ExecuteResponse();
    return reply == null ? Results.Empty : Results.Content(reply.MessageToXml().ToString(), "application/xml");
});

app.Run();
