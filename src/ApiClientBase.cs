using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using IxroTec.UI.Eldevo;
using Microsoft.Extensions.Logging;

/// <summary>
/// The new() constraint lets this base create T instances itself; T must derive from
/// UnlockResponse.
/// </summary>
internal abstract class ApiClientBase<T> : ProgressLoggerBase where T : UnlockResponse, new() {

    public readonly ParsedId ReadOptions;

    public readonly ParsedId WriteOptions;

    public hg RequestFilter;

    public hg ResponseFilter;

    public hg ErrorFilter;

    protected readonly ContextHolder Context;

    protected ApiClientBase(string label, string location, string checksum, ContextHolder context, LogOptions options, ILogger logger, IProgress<Tuple<int, string>> progress)
        : base(label, location, (int)options, checksum, logger, progress) {
        Context = context;
    }

    /// <summary>
    /// The request's fields by name; each job adds its own.
    /// </summary>
    protected virtual Dictionary<string, object> CreateStringMap() {
        return new Dictionary<string, object>();
    }

    /// <summary>
    /// The request's fields by key; each job adds its own.
    /// </summary>
    protected virtual Dictionary<ConfigKey, object> CreateKeyMap() {
        return new Dictionary<ConfigKey, object>();
    }

    /// <summary>
    /// Sends the request's fields to the primary channel and returns the answer's status. A fault
    /// while the fields are gathered, such as a virtualized body that is not shipped, ends the task
    /// with that exception; a transport failure gives a response that carries it.
    /// </summary>
    public async Task<T> SendAsync() {
        Dictionary<string, object> fields = CreateStringMap();
        List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
        foreach (KeyValuePair<string, object> field in fields) {
            form.Add(new KeyValuePair<string, string>(field.Key, Convert.ToString(field.Value, CultureInfo.InvariantCulture)));
        }
        T response = new T();
        try {
            using (FormUrlEncodedContent content = new FormUrlEncodedContent(form))
            using (HttpResponseMessage message = await PostAsync(content).ConfigureAwait(false)) {
                response.SetStatus(message.StatusCode);
            }
        } catch (HttpRequestException) {
            response.SetStatus(WebExceptionStatus.ConnectFailure);
        }
        return response;
    }
}
