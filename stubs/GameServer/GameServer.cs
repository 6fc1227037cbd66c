// Plain stand-in of the game's own web server (tipuzzle.php?action=...): it listens on 127.0.0.1
// only, answers each action the scripts send with the fields they read, and keeps users, records,
// news and groups in memory from the requests. Billing stays in force: no phone is subscribed
// unless a caller in the same process marks it with MarkPaid; no flag, setting or request does.
// The game reaches it through the standard HTTP proxy setting, so the address the scripts name
// stays as it is. It answers HTTPS only (a CONNECT through the proxy), with a self-signed
// certificate for game.example that the host gives the device to trust. Not the real server.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        class User
        {
            public int id, score, weekScore, character = 5, puzzles, coin = 30, countcoin = 30;
            public string phone, name = "Player";
            public string ch = "{\"ch1\":\"0\",\"ch2\":\"0\",\"ch3\":\"0\",\"ch4\":\"0\",\"ch5\":\"0\",\"ch6\":\"0\"}";
            public string ac = "";
        }
        class Record { public int time, move; public DateTime at; }
        class News { public int id; public string title, date; public HashSet<string> readBy = new HashSet<string>(); }
        class Group
        {
            public int id;
            public int[] pics;
            public DateTime end;
            public List<string> phones = new List<string>();
            public Dictionary<(string, int), Record> records = new Dictionary<(string, int), Record>();
        }

        static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly TcpListener listener;
        readonly object gate = new object();
        readonly System.Random random = new System.Random();
        readonly HashSet<string> paid = new HashSet<string>();
        readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly Dictionary<(string, int), Record> best = new Dictionary<(string, int), Record>();
        readonly Dictionary<(string, int), Record> week = new Dictionary<(string, int), Record>();
        readonly Dictionary<(string, int), Record> month = new Dictionary<(string, int), Record>();
        readonly List<News> news = new List<News>();
        readonly List<Group> groups = new List<Group>();

        /// <summary>The newest game version; an older one gets the update notice.</summary>
        public int LatestVersion = 3;
        /// <summary>"0" lets the player close the update notice; anything else offers only the download.</summary>
        public string ExitState = "0";
        public TimeSpan MatchLength = TimeSpan.FromDays(1);
        public int Port { get; }
        /// <summary>The server's own certificate for game.example, made at start.</summary>
        public X509Certificate2 Certificate { get; }

        public Server()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var request = new CertificateRequest("CN=game.example", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("game.example");
            request.CertificateExtensions.Add(names.Build());
            Certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            AddNews("به بازی خوش آمدید", "1405/09/22");
            AddNews("مسابقه گروهی هر روز", "1405/09/22");
            Task.Run(Accept);
        }

        /// <summary>Marks a phone subscribed: only a caller in this process can, as a test does.</summary>
        public void MarkPaid(string phone) { lock (gate) paid.Add(phone); }

        /// <summary>The owner ends a phone's subscription, again only from this process.</summary>
        public void EndSubscription(string phone) { lock (gate) paid.Remove(phone); }

        /// <summary>The sign-up code that would reach the phone by text message.</summary>
        public string CodeFor(string phone) { lock (gate) return codes.TryGetValue(phone, out var c) ? c : null; }

        public void AddNews(string title, string date) { lock (gate) news.Add(new News { id = news.Count + 1, title = title, date = date }); }

        /// <summary>Ends the match of the phone's group now.</summary>
        public void EndMatch(string phone) { lock (gate) { var g = GroupOf(phone); if (g != null) g.end = DateTime.UtcNow; } }

        public void Dispose() => listener.Stop();

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(client));
            }
        }

        void Handle(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                string head = Head(stream);
                if (head == null || !head.StartsWith("CONNECT ")) return;
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                var tls = new SslStream(stream);
                try { tls.AuthenticateAsServer(Certificate); }
                catch (Exception) { return; }
                stream = tls;
                head = Head(stream);
                if (head == null) return;
                string target = head.Split(' ')[1];
                var uri = new Uri(new Uri("https://game.example/"), target);
                string type = "text/plain; charset=utf-8";
                byte[] body;
                lock (gate)
                {
                    if (uri.AbsolutePath.StartsWith("/tpuzzle/news/"))
                    {
                        body = BlankPng(4, 3);
                        type = "image/png";
                    }
                    else
                        body = Encoding.UTF8.GetBytes(Answer(Query(uri.Query)));
                }
                byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(header);
                stream.Write(body);
            }
        }

        /// <summary>A request's head up to its blank line; null if the stream ends first.</summary>
        static string Head(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0) return null;
                head.Append((char)b);
            }
            return head.ToString();
        }

        static Dictionary<string, string> Query(string query)
        {
            var q = new Dictionary<string, string>();
            foreach (string part in query.TrimStart('?').Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) q[part.Substring(0, eq)] = Uri.UnescapeDataString(part.Substring(eq + 1));
                else if (part != "") q[part] = "";
            }
            return q;
        }

        static string Json(object o) => JsonSerializer.Serialize(o, json);
        static int Int(Dictionary<string, string> q, string key) => q.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : 0;

        string Answer(Dictionary<string, string> q)
        {
            q.TryGetValue("phone", out string phone);
            phone ??= "";
            q.TryGetValue("action", out string action);
            switch (action)
            {
                case "access": return Access(phone, Int(q, "version"));
                case "setpic": return SetPic(phone, q);
                case "updatep": return UpdateUser(phone, q);
                case "getpicrecord": return PicRecord(phone, Int(q, "pic"), null);
                case "getpicrecordweek": return PicRecord(phone, Int(q, "pic"), week);
                case "getpicrecordmonth": return PicRecord(phone, Int(q, "pic"), month);
                case "GetBestUser": return BestUser(Int(q, "pic"));
                case "getdatauser": return DataUser(Int(q, "id"));
                case "getnews": return Json(new { news = news.Select(n => new { id = n.id.ToString(), n.title, n.date }), user = news.Where(n => n.readBy.Contains(phone)).Select(n => new { id = n.id.ToString() }) });
                case "getnewsuser": return NewsUser(phone, Int(q, "id"));
                case "getcountnews": return news.Count(n => !n.readBy.Contains(phone)).ToString();
                case "sendphonemci": return SendPhone(phone);
                case "sendcodemci": return SendCode(phone, q.TryGetValue("code", out var c) ? c : "");
                case "checkstate": return GroupOf(phone) is Group g && g.end > DateTime.UtcNow ? "Game" : "EndTime";
                case "updatedatagroup": return UpdateGroup(phone, Int(q, "pic"), Int(q, "time"), Int(q, "move"));
                case "getdatagroup": return DataGroup(phone, Int(q, "pic"));
                case "joingroup": return JoinGroup(phone);
                case "getscore": return Score(phone, false);
                case "getscoreweek": return Score(phone, true);
                default: return "";
            }
        }

        string Access(string phone, int version)
        {
            return Json(new
            {
                status = version >= LatestVersion ? "1" : "2",
                ex = ExitState,
                text1 = "نسخه جدید بازی آمده است",
                text2 = "برای ادامه بازی را بروز کنید",
                url = "https://game.example/tpuzzle/download/" + LatestVersion,
                statusmode = paid.Contains(phone) ? "1" : "2",
                textmode1 = "اشتراک شما فعال نیست",
                textmode2 = "برای بازی آنلاین عضو شوید",
            });
        }

        /// <summary>A record replaces another when its time is lower, or equal with fewer moves.</summary>
        static bool Better(int time, int move, Record r) => r == null || time < r.time || (time == r.time && move < r.move);

        static void Keep(Dictionary<(string, int), Record> table, string phone, int pic, int time, int move)
        {
            table.TryGetValue((phone, pic), out var r);
            if (time > 0 && Better(time, move, r)) table[(phone, pic)] = new Record { time = time, move = move, at = DateTime.UtcNow };
        }

        string SetPic(string phone, Dictionary<string, string> q)
        {
            if (!paid.Contains(phone)) return "LaGhv";
            int pic = Int(q, "pic");
            bool known = best.ContainsKey((phone, pic));
            Keep(best, phone, pic, Int(q, "time"), Int(q, "move"));
            Keep(week, phone, pic, Int(q, "timew"), Int(q, "movew"));
            Keep(month, phone, pic, Int(q, "timem"), Int(q, "movem"));
            return known ? "updatepic" : "insertpic";
        }

        User UserOf(string phone)
        {
            if (!users.TryGetValue(phone, out var u))
                users[phone] = u = new User { id = users.Count + 1, phone = phone };
            return u;
        }

        string UpdateUser(string phone, Dictionary<string, string> q)
        {
            if (!paid.Contains(phone)) return "LaGhv";
            User u = UserOf(phone);
            u.name = q.TryGetValue("name", out var n) ? n : u.name;
            u.score = Int(q, "score");
            u.weekScore += Int(q, "scorew");
            u.character = Int(q, "num_ch");
            u.puzzles = Int(q, "num_pic");
            u.coin += Int(q, "addcoin");
            u.countcoin += Int(q, "allcoin");
            u.ch = q.TryGetValue("ch", out var ch) ? ch : u.ch;
            u.ac = q.TryGetValue("ac", out var ac) ? ac : u.ac;
            return "updateuser";
        }

        /// <summary>Records of a picture ranked by time, then moves; week and month keep only recent ones.</summary>
        List<KeyValuePair<(string, int), Record>> Ranked(int pic, Dictionary<(string, int), Record> table, TimeSpan age)
        {
            return table.Where(r => r.Key.Item2 == pic && DateTime.UtcNow - r.Value.at < age)
                .OrderBy(r => r.Value.time).ThenBy(r => r.Value.move).ToList();
        }

        string PicRecord(string phone, int pic, Dictionary<(string, int), Record> period)
        {
            var ranked = Ranked(pic, period ?? best, period == week ? TimeSpan.FromDays(7) : period == month ? TimeSpan.FromDays(30) : TimeSpan.MaxValue);
            object Row(KeyValuePair<(string, int), Record> r)
            {
                User u = UserOf(r.Key.Item1);
                return new { name = u.name, score = r.Value.time.ToString(), move = r.Value.move.ToString(), num_ch = u.character.ToString(), id = u.id.ToString() };
            }
            int mine = ranked.FindIndex(r => r.Key.Item1 == phone);
            var rank = new List<object>();
            if (mine >= 0)
            {
                var r = ranked[mine];
                rank.Add(new { rate = (mine + 1).ToString(), score = r.Value.time.ToString(), move = r.Value.move.ToString(), num_ch = UserOf(phone).character.ToString(), id = UserOf(phone).id.ToString() });
            }
            return Json(new { score = ranked.Take(10).Select(Row), rank });
        }

        string BestUser(int pic)
        {
            var top = Ranked(pic, best, TimeSpan.MaxValue).Take(1).Select(r => new { score = r.Value.time.ToString(), move = r.Value.move.ToString() });
            return Json(new { score = top });
        }

        List<User> ByScore(bool weekly) => users.Values.Where(u => paid.Contains(u.phone))
            .OrderByDescending(u => weekly ? u.weekScore : u.score).ThenBy(u => u.id).ToList();

        string DataUser(int id)
        {
            var list = ByScore(false);
            var rank = list.Where(u => u.id == id).Select(u => new { countcoin = u.countcoin.ToString(), u.name, num_ch = u.character.ToString(), score = u.score.ToString(), rate = (list.IndexOf(u) + 1).ToString(), u.ac });
            return Json(new { rank });
        }

        string NewsUser(string phone, int id)
        {
            var n = news.FirstOrDefault(x => x.id == id);
            if (n == null) return "";
            n.readBy.Add(phone);
            return "https://game.example/tpuzzle/news/" + id + ".png";
        }

        string SendPhone(string phone)
        {
            codes[phone] = random.Next(1000, 10000).ToString();
            return Json(new { state = "2" });
        }

        string SendCode(string phone, string code)
        {
            if (!paid.Contains(phone)) return Json(new { state = "3", error = "اشتراک برای این شماره فعال نشد" });
            if (!codes.TryGetValue(phone, out var sent) || sent != code) return Json(new { state = "3", error = "کد وارد شده درست نیست" });
            if (!users.ContainsKey(phone))
            {
                User fresh = UserOf(phone);
                fresh.name = "Player" + fresh.id;
                return Json(new { state = "2", name = fresh.name });
            }
            User u = users[phone];
            return Json(new { state = "1", data = new[] { new { u.name, score = u.score.ToString(), num_ch = u.character.ToString(), num_pic = u.puzzles.ToString(), coin = u.coin.ToString(), u.ac, u.ch } } });
        }

        Group GroupOf(string phone) => groups.LastOrDefault(g => g.phones.Contains(phone));

        string JoinGroup(string phone)
        {
            if (!paid.Contains(phone)) return "";
            Group g = groups.LastOrDefault(x => x.end > DateTime.UtcNow && x.phones.Count < 10);
            if (g == null)
            {
                g = new Group { id = groups.Count + 1, end = DateTime.UtcNow + MatchLength, pics = Enumerable.Range(1, 25).OrderBy(_ => random.Next()).Take(5).ToArray() };
                groups.Add(g);
            }
            if (!g.phones.Contains(phone)) g.phones.Add(phone);
            UserOf(phone);
            return Json(new { id = g.id.ToString(), pics = g.pics.Select(p => new { id = p.ToString() }) });
        }

        string UpdateGroup(string phone, int pic, int time, int move)
        {
            if (!paid.Contains(phone)) return "LaGhv";
            Group g = GroupOf(phone);
            if (g == null || g.end <= DateTime.UtcNow) return "EndTime";
            Keep(g.records, phone, pic, time, move);
            return "updatedg";
        }

        string DataGroup(string phone, int pic)
        {
            Group g = GroupOf(phone);
            if (g == null) return Json(new { score = new object[0], your_id = "0", time_to_end = "0" });
            var rows = g.phones.Select(p =>
            {
                var mine = g.records.Where(r => r.Key.Item1 == p).Select(r => r.Value).ToList();
                g.records.TryGetValue((p, pic), out var r);
                User u = UserOf(p);
                var row = new Dictionary<string, string>
                {
                    ["id"] = u.id.ToString(), ["name"] = u.name, ["avatar"] = u.character.ToString(),
                    ["totalTime"] = mine.Sum(x => x.time).ToString(), ["totalMove"] = mine.Sum(x => x.move).ToString(), ["total"] = mine.Count.ToString(),
                };
                if (r != null) { row["time"] = r.time.ToString(); row["move"] = r.move.ToString(); }
                return (row, r);
            }).OrderBy(x => x.r == null).ThenBy(x => x.r?.time).ThenBy(x => x.r?.move).Select(x => x.row);
            int left = Math.Max(0, (int)(g.end - DateTime.UtcNow).TotalSeconds);
            return Json(new { score = rows, your_id = UserOf(phone).id.ToString(), time_to_end = left.ToString() });
        }

        string Score(string phone, bool weekly)
        {
            Group g = GroupOf(phone);
            string state = g == null ? "No" : g.end > DateTime.UtcNow ? "Game" : "EndTime";
            var list = ByScore(weekly);
            var score = list.Take(10).Select(u => new { u.name, score = (weekly ? u.weekScore : u.score).ToString(), num_ch = u.character.ToString(), u.ac, countcoin = u.countcoin.ToString() });
            var rank = list.Where(u => u.phone == phone).Select(u => new { rate = (list.IndexOf(u) + 1).ToString(), score = (weekly ? u.weekScore : u.score).ToString(), coin = u.coin.ToString(), countcoin = u.countcoin.ToString() });
            var pic = g == null ? new object[0] : g.pics.Select(p => (object)new { id = p.ToString() }).ToArray();
            return Json(new { state, pic, score, rank });
        }

        /// <summary>A blank PNG of the given size, for the news pictures.</summary>
        static byte[] BlankPng(int width, int height)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++) { raw.WriteByte(0); raw.Write(new byte[width * 3]); }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw.ToArray());
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new MemoryStream();
            ihdr.Write(BigEndian(width)); ihdr.Write(BigEndian(height)); ihdr.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", ihdr.ToArray());
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian(data.Length));
            s.Write(typed);
            s.Write(BigEndian((int)~crc));
        }
    }
}
