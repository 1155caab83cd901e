// Stand-in for the center web service: the form posts NetWorkUtils.postUrl sends, answered in the JSON of HttpManager.cs's ret* classes.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
    public partial class Center : IDisposable
    {
        // Sn, name and db id of the one game server this stand-in offers.
        public const int SERVER_SN = 1;
        public const string SERVER_NAME = "Stand-in";
        public const int SERVER_DB_ID = 1;

        // Names go out as plain UTF-8 rather than \u escapes.
        private static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly HttpListener m_listener = new HttpListener();
        private readonly Players m_players;
        private readonly int m_gamePort;
        private readonly Dictionary<string, Func<NameValueCollection, object>> m_handlers;

        public Center(int port, int gamePort, Players players)
        {
            m_players = players;
            m_gamePort = gamePort;
            // Keyed by the path after CenterURL.
            m_handlers = new Dictionary<string, Func<NameValueCollection, object>>
            {
                { "version", CheckVersion },
                { "server", GetAccount },
                { "server/getAllLocalServer", GetAllLocalServer },
                { "role/create", CreateRole },
                { "role", GetServer },
            };
            AddSocialHandlers();
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            Task.Run(Listen);
        }

        partial void AddSocialHandlers();

        public void Dispose()
        {
            m_listener.Close();
        }

        private async Task Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await m_listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(ctx);
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            Func<NameValueCollection, object> handler;
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            if (!m_handlers.TryGetValue(path, out handler))
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            object reply;
            lock (m_players.Lock)
            {
                reply = handler(form);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply, s_json));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        private static int Int(NameValueCollection form, string key)
        {
            int value;
            int.TryParse(form[key], out value);
            return value;
        }

        /// <summary>
        /// retCheckVersion: the stand-in ships no updates, so the client's own version and resource
        /// version are the current ones.
        /// </summary>
        private object CheckVersion(NameValueCollection form)
        {
            return new { retcode = 0, desc = "", update = form["ver"] ?? "", updateURL = "", resURL = "", resDesc = "", resVer = Int(form, "resVer"), isFource = 0, isTest = 0 };
        }

        /// <summary>
        /// retGetAccount: the account of that code (made on first login), its roles and the
        /// operator's notices (notice.json beside the server, in HttpNotice's layout; none without it).
        /// </summary>
        private object GetAccount(NameValueCollection form)
        {
            Account account = m_players.GetOrCreateAccount(form["code"] ?? "");
            List<object> roles = new List<object>();
            foreach (Role role in account.Roles) roles.Add(RoleInfo(role));
            string notices = Path.Combine(AppContext.BaseDirectory, "notice.json");
            string notice = File.Exists(notices) ? File.ReadAllText(notices) : "";
            return new { retcode = 0, aid = account.Id, isNew = 0, account_type = 1, blacklist_type = 0, roleList = roles, notice = notice, desc = "" };
        }

        private object GetAllLocalServer(NameValueCollection form)
        {
            return new { retcode = 0, servers = new[] { ServerInfo() } };
        }

        /// <summary>
        /// retCreateRole: a taken name answers EC_HTTP_ROLE_EXIST, a full or unknown account
        /// EC_CREATE_ROLE_FULL / EC_SERVER_NO_VALID.
        /// </summary>
        private object CreateRole(NameValueCollection form)
        {
            Account account = m_players.GetAccount(Int(form, "aid"));
            string name = form["name"] ?? "";
            int retcode = 0;
            if (account == null) retcode = (int)msg.EErrorCode.EC_SERVER_NO_VALID;
            else if (account.Roles.Count >= Players.MAX_ROLES) retcode = (int)msg.EErrorCode.EC_CREATE_ROLE_FULL;
            else if (name == "" || m_players.NameTaken(name)) retcode = (int)msg.EErrorCode.EC_HTTP_ROLE_EXIST;
            if (retcode != 0)
            {
                return new { retcode = retcode, desc = "" };
            }
            Role role = m_players.CreateRole(account, name, Int(form, "sex"), Int(form, "face"), Int(form, "head"), Int(form, "head_col"));
            return new { retcode = 0, desc = "", role = RoleInfo(role) };
        }

        /// <summary>
        /// retGetServer: where the game server of that account's role listens; retcode 1 when the
        /// role is not the account's.
        /// </summary>
        private object GetServer(NameValueCollection form)
        {
            Role role = m_players.GetRole(Int(form, "rid"));
            if (role == null || role.AccountId != Int(form, "aid"))
            {
                return new { retcode = 1, desc = "" };
            }
            return new { retcode = 0, desc = "", server = ServerInfo() };
        }

        private object ServerInfo()
        {
            return new
            {
                sn = SERVER_SN, server_id = SERVER_SN, name = SERVER_NAME, db_id = SERVER_DB_ID,
                connIP = "127.0.0.1", connPort = m_gamePort, localIP = "127.0.0.1", localPort = m_gamePort, conn_encrypt = 0,
                is_open = 1, status = 0,
            };
        }

        private static object RoleInfo(Role role)
        {
            return new
            {
                gm_account_role_id = role.Id, gm_account_id = role.AccountId, name = role.Name, level = role.Level,
                sex = role.Sex, face = role.Face, head = role.Head, head_col = role.HeadCol,
                player_sn = role.PlayerSn, cloak_sn = role.CloakSn, horseSn = 0,
                server_id = SERVER_SN, server_name = SERVER_NAME, db_id = SERVER_DB_ID,
            };
        }
    }
}
