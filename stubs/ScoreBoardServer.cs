// Stand-in for the game's score board server: keeps every score posted and answers each post with the board, best first.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class ScoreBoardServer
{
    public ScoreBoardServer(string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        var scores = new List<int>();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                scores.Add(int.Parse(new StreamReader(context.Request.InputStream).ReadToEnd()));
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(string.Join(", ", scores.OrderByDescending(s => s))));
                context.Response.Close();
            }
        });
    }
}
