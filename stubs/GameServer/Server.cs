// A stand-in for the game's server, not the server itself. It answers the routes that the
// client's settings name, in the envelope that Models.model.Model reads: {"data": ..., "resultCode": n}.
// Users, scores and games live in memory; characters, locations, events, answers and
// consequences come from data.json beside it.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject fixedData;
        private readonly Dictionary<string, JObject> users = new Dictionary<string, JObject>();
        private readonly Dictionary<string, int> scores = new Dictionary<string, int>();
        private readonly List<JObject> games = new List<JObject>();
        private readonly Random random = new Random();
        private int lastGame;

        public Server(int port)
        {
            listener.Prefixes.Add("http://localhost:" + port + "/");
            fixedData = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            foreach (JObject user in fixedData["users"])
            {
                users[(string)user["idUser"]] = user;
            }
        }

        public void Start()
        {
            listener.Start();
            Task.Run(listen);
        }

        public void Stop()
        {
            listener.Close();
        }

        // Requests are answered one at a time, so the stores need no lock.
        private async Task listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                answer(context);
            }
        }

        private void answer(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Substring(1);
            int slash = path.IndexOf('/');
            string route = slash < 0 ? path : path.Substring(0, slash + 1);
            string id = slash < 0 ? null : path.Substring(slash + 1);
            JObject reply;
            try
            {
                if (context.Request.HttpMethod == "POST")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    reply = post(route, JObject.Parse(body));
                }
                else
                {
                    reply = get(route, id);
                }
                context.Response.StatusCode = reply == null ? 404 : 200;
            }
            catch (Exception)
            {
                reply = null;
                context.Response.StatusCode = 400;
            }
            if (reply != null)
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(reply.ToString());
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        private JObject get(string route, string id)
        {
            switch (route)
            {
                case "user/":
                    return users.TryGetValue(id, out JObject user) ? result(user, 1) : result(null, 0);
                case "maxscore/":
                    return scores.TryGetValue(id, out int score)
                        ? result(new JObject { ["user_code"] = id, ["max_happiness"] = score }, 1)
                        : result(null, 0);
                case "char/":
                    return first("characters", "idChar", id);
                case "locs":
                    return result(fixedData["locations"], 1);
                case "event/":
                    JToken[] events = matching("events", "loc_code", id);
                    return events.Length == 0 ? result(null, 0) : result(events[random.Next(events.Length)], 1);
                case "answers/":
                    JToken[] answers = matching("answers", "event_code", id);
                    return answers.Length == 0 ? result(null, 0) : result(new JArray(answers), 1);
                case "consequence/":
                    return first("consequences", "idConsequence", id);
            }
            return null;
        }

        private JObject post(string route, JObject body)
        {
            string idUser = (string)body["idUser"];
            string password = (string)body["password"];
            JObject user = idUser == null ? null : users.GetValueOrDefault(idUser);
            switch (route)
            {
                case "login":
                    return result(null, user == null ? 0 : (string)user["password"] == password ? 1 : -1);
                case "register":
                    if (string.IsNullOrEmpty(idUser) || string.IsNullOrEmpty(password))
                    {
                        return result(null, 0);
                    }
                    if (user != null)
                    {
                        return result(null, -1);
                    }
                    users[idUser] = new JObject { ["idUser"] = idUser, ["password"] = password, ["coins"] = 0 };
                    return result(null, 1);
                case "delete":
                case "actualizeuser":
                    if (user == null)
                    {
                        return result(null, -1);
                    }
                    if ((string)user["password"] != password)
                    {
                        return result(null, 0);
                    }
                    if (route == "delete")
                    {
                        users.Remove(idUser);
                        scores.Remove(idUser);
                        games.RemoveAll(game => (string)game["u_code"] == idUser);
                    }
                    else
                    {
                        user["coins"] = number(body["coins"]);
                    }
                    return result(null, 1);
                case "setscore":
                    string userCode = (string)body["user_code"];
                    if (userCode == null || !users.ContainsKey(userCode))
                    {
                        return result(null, 0);
                    }
                    bool firstScore = !scores.ContainsKey(userCode);
                    scores[userCode] = number(body["max_happiness"]);
                    return result(null, firstScore ? 2 : 1);
                case "addgame":
                    string uCode = (string)body["u_code"];
                    if (uCode == null || !users.ContainsKey(uCode))
                    {
                        return result(null, 0);
                    }
                    string gname = (string)body["gname"] ?? "";
                    if (gname.Length > 20)
                    {
                        return result(null, -1);
                    }
                    games.Add(new JObject
                    {
                        ["idGame"] = ++lastGame,
                        ["actual_loc"] = body["actual_loc"],
                        ["u_code"] = uCode,
                        ["gname"] = gname,
                        ["ghappiness"] = 0,
                        ["char_code"] = number(body["char_code"]),
                        ["gdatetime"] = DateTimeOffset.Now
                    });
                    return result(null, 1);
            }
            return null;
        }

        private JObject first(string table, string key, string id)
        {
            JToken row = matching(table, key, id).FirstOrDefault();
            return row == null ? result(null, 0) : result(row, 1);
        }

        private JToken[] matching(string table, string key, string id)
        {
            return fixedData[table].Where(row => row[key].ToString() == id).ToArray();
        }

        // The client sends some numbers as quoted strings.
        private static int number(JToken value)
        {
            return int.Parse(value.ToString(), CultureInfo.InvariantCulture);
        }

        private static JObject result(JToken data, int resultCode)
        {
            return new JObject { ["data"] = data, ["resultCode"] = resultCode };
        }
    }
}
