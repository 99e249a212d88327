/*
 * Sends a prepared HttpWebRequest and returns the response body as a string, for GET, PUT and
 * POST. HTTP error replies that carry a body are read just like successes, so callers see only
 * text and must parse it to tell the two apart. Failures with no response at all, such as a
 * refused connection, are rethrown. None of the methods awaits anything, so each runs
 * synchronously on the calling thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GspServer
{
  class Util
  {
    public static async Task<string> GetApi(HttpWebRequest request)
    {
      try
      {

        var result = "";
        try
        {
          // The as cast yields null if the response is not an HttpWebResponse; that path, like a
          // missing response, leaves result as an empty string.
          using (var response = request.GetResponse() as HttpWebResponse)
          {
            if (request.HaveResponse)
            {
              if (response != null)
              {
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                  result = reader.ReadToEnd();
                }
              }
            }
          }
        }
        catch (WebException wex)
        {
          // HttpWebRequest throws WebException for status codes such as 404 or 500; when a
          // response is attached, its body is returned as the result.
          if (wex.Response != null)
          {
            using (var errorResponse = (HttpWebResponse)wex.Response)
            {
              using (var reader = new StreamReader(errorResponse.GetResponseStream()))
              {
                result = reader.ReadToEnd();
              }
            }
          }
          else
          {
            // With no response there is nothing to read, so the original exception propagates with
            // its stack trace intact.
            throw;
          }
        }

        return result;
      }
      catch (Exception)
      {
        throw;
      }

    }

    public static async Task<string> PutApi(HttpWebRequest request, string Content)
    {
      try
      {
        var result = "";
        try
        {
          // Method and content type must be set before GetRequestStream, because headers cannot
          // change once the body stream is opened.
          request.ContentType = "application/json";
          request.Method = "PUT";

          // Disposing the writer closes the request stream, which must happen before GetResponse
          // sends the request; StreamWriter writes UTF-8.
          using (var streamWriter = new StreamWriter(request.GetRequestStream()))
          {
            streamWriter.Write(Content);
          }

          var httpResponse = (HttpWebResponse)request.GetResponse();
          using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
          {
            result = streamReader.ReadToEnd();
          }
        }
        catch (WebException wex)
        {
          if (wex.Response != null)
          {
            using (var errorResponse = (HttpWebResponse)wex.Response)
            {
              using (var reader = new StreamReader(errorResponse.GetResponseStream()))
              {
                result = reader.ReadToEnd();
              }
            }
          }
          else
          {
            throw;
          }
        }
        return result;
      }
      catch (Exception)
      {
        throw;
      }

    }

    /// <summary>
    /// Identical to PutApi except that the method is POST.
    /// </summary>
    public static async Task<string> PostApi(HttpWebRequest request, string Content)
    {
      try
      {
        var result = "";
        try
        {
          request.ContentType = "application/json";
          request.Method = "POST";

          using (var streamWriter = new StreamWriter(request.GetRequestStream()))
          {
            streamWriter.Write(Content);
          }

          var httpResponse = (HttpWebResponse)request.GetResponse();
          using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
          {
            result = streamReader.ReadToEnd();
          }
        }
        catch (WebException wex)
        {
          if (wex.Response != null)
          {
            using (var errorResponse = (HttpWebResponse)wex.Response)
            {
              using (var reader = new StreamReader(errorResponse.GetResponseStream()))
              {
                result = reader.ReadToEnd();
              }
            }
          }
          else
          {
            throw;
          }
        }
        return result;
      }
      catch (Exception)
      {
        throw;
      }

    }
  }
}
