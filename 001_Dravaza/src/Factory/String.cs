/*
 * Renders HTTP messages, headers and content as single-line log text. The header, content, request
 * and response overloads return an empty string for null, and the message overloads hand their
 * header lists to the header overload, which joins each header's values with "; ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Dravaza.Factory
{
  public static class String
  {
    public static string Generate(IEnumerable<string> values)
    {
      return string.Join("; ", values);
    }

    public static string Generate(IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers)
    {
      if (headers == null)
      {
        return string.Empty;
      }

      // For Accept: [a, b] and Host: [h] the result is "{ Accept : a; b, Host : h }".
      return "{ " + string.Join(", ", headers.Select(pair => pair.Key + " : " + String.Generate(pair.Value))) + " }";
    }

    public static string Generate(IEnumerable<HttpContent> content)
    {
      if (content == null)
      {
        return string.Empty;
      }

      // Only each part's headers are shown, one braced group per part, never its body.
      return "{ " + string.Join(", ", content.Select(value => String.Generate(value.Headers) ?? "")) + " }";
    }

    public static string Generate(HttpRequestMessage request)
    {
      if (request == null)
      {
        return string.Empty;
      }

      return $"Version: {request.Version}, Method: {request.Method}, Uri: {request.RequestUri}, Headers: {Generate(request.Headers)}";
    }

    public static string Generate(HttpResponseMessage response)
    {
      if (response == null)
      {
        return string.Empty;
      }

      return $"Version: {response.Version}, StatusCode: {response.StatusCode}, ReasonPhrase: {response.ReasonPhrase}, IsSuccessStatusCode: {response.IsSuccessStatusCode}, Headers: {Generate(response.Headers)}";
    }

    public static string Generate(MultipartFormDataContent request)
    {
      return String.Generate(request.Headers);
    }
  }
}
