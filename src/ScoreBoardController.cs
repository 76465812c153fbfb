/*
 * Posts the current points as plain text to url from a coroutine, yielding each step until the
 * request ends, then logs the returned board or the error.
 */
using System.Collections;
using System.Net.Http;
using UnityEngine;

public class ScoreBoardController : MonoBehaviour
{
    public string url;

    public IEnumerator Post()
    {
        var envio = new HttpClient().PostAsync(url, new StringContent(ContaZombies.puntos.ToString()));
        while (!envio.IsCompleted)
        {
            yield return null;
        }
        Debug.Log(envio.IsFaulted ? "error: " + envio.Exception.InnerException.Message : "puntuaciones: " + envio.Result.Content.ReadAsStringAsync().Result);
    }
}
