// Stand-in for the game-data web API, which cannot be reached here: its answers, computed from
// the data set and the request, with the status codes of the real service.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GameDataServer;

/// <summary>
/// Endpoints (any path prefix, e.g. /api2/): systemesListe.php, ssuserInfos.php, jeuInfos.php,
/// mediaSysteme.php and mediaJeu.php. The account is given by ssid and sspassword: 401 without
/// one where it is needed, 403 when it is wrong. Each request of a known account to the system
/// list or a game counts towards its daily quota (430 past it) and takes one of its threads
/// while it runs (429 when none is free). Addresses under /update/ are the update host's.
/// </summary>
internal class Api
{
    // Readable output: "&" and accented letters are written as they are.
    private static readonly JsonSerializerOptions _JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    private readonly DataSet _Data;
    private readonly MediaStore _Media;
    private readonly UpdateHost _Updates;
    private readonly Dictionary<string, Usage> _Usage = new Dictionary<string, Usage>(StringComparer.OrdinalIgnoreCase);

    private class Usage
    {
        public DateTime Day;
        public long Requests;
        public int Running;
    }

    public Api(DataSet data, MediaStore media, UpdateHost updates)
    {
        _Data = data;
        _Media = media;
        _Updates = updates;
    }

    public void Handle(HttpListenerContext context)
    {
        var status = 500;
        try
        {
            status = Answer(context);
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex);
            try
            {
                Text(context, status, "Server error");
            }
            catch (Exception)
            {
            }
        }
        finally
        {
            context.Response.Close();
        }
        Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, status);
    }

    private int Answer(HttpListenerContext context)
    {
        var path = context.Request.Url.AbsolutePath;
        var slash = path.LastIndexOf('/');
        var baseAddress = context.Request.Url.GetLeftPart(UriPartial.Authority) + path.Substring(0, slash);
        var query = context.Request.QueryString;
        if (path.StartsWith("/update/", StringComparison.Ordinal))
            return Update(context, path.Substring("/update/".Length));

        switch (path.Substring(slash + 1).ToLowerInvariant())
        {
            case "ssuserinfos.php":
                return UserInfo(context, query);
            case "systemesliste.php":
                return Systems(context, query, baseAddress);
            case "jeuinfos.php":
                return Game(context, query, baseAddress);
            case "mediasysteme.php":
                return Media(context, MediaStore.Key("systeme", Number(query["systemeid"]), query["media"]));
            case "mediajeu.php":
                return Media(context, MediaStore.Key("jeu", Number(query["jeuid"]), query["media"]));
            default:
                return Text(context, 404, "Unknown address");
        }
    }

    private int UserInfo(HttpListenerContext context, NameValueCollection query)
    {
        var status = Authenticate(query, true, out var user);
        if (status != 0)
            return Text(context, status, status == 401 ? "No account given" : "Wrong login or password");

        var usage = UsageOf(user);
        long requests;
        lock (usage)
            requests = usage.Requests;
        return Json(context, new
        {
            response = new
            {
                ssuser = new
                {
                    id = user.Login,
                    maxthreads = user.Threads,
                    requeststoday = requests,
                    maxrequestsperday = user.MaxRequestsPerDay,
                    datedernierevisite = user.LastVisit ?? "",
                },
            },
        });
    }

    private int Systems(HttpListenerContext context, NameValueCollection query, string baseAddress)
    {
        // The list is open to anyone, but a given account must be right.
        var status = Authenticate(query, false, out var user);
        if (status != 0)
            return Text(context, status, "Wrong login or password");

        return Counted(context, user, () => Json(context, new
        {
            response = new
            {
                systemes = _Data.Systems.Select(s => new
                {
                    id = s.Id,
                    parentid = s.ParentId,
                    noms = s.Names,
                    type = s.Type,
                    romtype = s.RomType,
                    extensions = s.Extensions,
                    medias = s.Media.Select(m => MediaEntry("systeme", s.Id, m, baseAddress + "/mediaSysteme.php?systemeid=" + s.Id + "&media=" + Uri.EscapeDataString(m))),
                }),
            },
        }));
    }

    private int Game(HttpListenerContext context, NameValueCollection query, string baseAddress)
    {
        var status = Authenticate(query, true, out var user);
        if (status != 0)
            return Text(context, status, status == 401 ? "No account given" : "Wrong login or password");

        return Counted(context, user, () =>
        {
            var systemid = Number(query["systemeid"]);
            string name = query["romnom"], crc = query["crc"], md5 = query["md5"], sha1 = query["sha1"];
            if (systemid == 0 || new[] { name, crc, md5, sha1 }.All(string.IsNullOrWhiteSpace))
                return Text(context, 400, "systemeid and a file name or a hash are needed");

            long.TryParse(query["romtaille"], out var size);
            var found = _Data.Games
                .Where(g => g.SystemId == systemid)
                .Select(g => (Game: g, Rom: g.Match(name, size, crc, md5, sha1)))
                .FirstOrDefault(m => m.Rom != null);
            if (found.Game == null)
                return Text(context, 404, "Game not found");

            var game = found.Game;
            return Json(context, new
            {
                response = new
                {
                    jeu = new
                    {
                        id = game.Id,
                        noms = ByRegion(game.Names),
                        synopsis = ByLanguage(game.Descriptions),
                        dates = ByRegion(game.Dates),
                        genres = (game.Genres ?? new GenreData[0]).Select(g => new { id = g.Id, noms = ByLanguage(g.Names) }),
                        joueurs = new { text = game.Players },
                        note = new { text = game.Rating.ToString() },
                        classifications = (game.Classifications ?? new Dictionary<string, string>()).Select(c => new { type = c.Key, text = c.Value }),
                        topstaff = game.TopStaff ? "1" : "0",
                        developpeur = new { text = game.Developer },
                        editeur = new { text = game.Publisher },
                        rom = new
                        {
                            romfilename = found.Rom.Name,
                            romsize = found.Rom.Size,
                            romcrc = found.Rom.Crc,
                            rommd5 = found.Rom.Md5,
                            romsha1 = found.Rom.Sha1,
                            romregions = found.Rom.Regions,
                        },
                        medias = game.Media.Select(m => MediaEntry("jeu", game.Id, m, baseAddress + "/mediaJeu.php?systemeid=" + game.SystemId + "&jeuid=" + game.Id + "&media=" + Uri.EscapeDataString(m))),
                    },
                },
            });
        });
    }

    private int Update(HttpListenerContext context, string name)
    {
        var content = _Updates.Get(name, new Uri(context.Request.Url, "/update/"), out var contenttype);
        return content == null ? Text(context, 404, "No such update file") : Write(context, 200, contenttype, content);
    }

    private int Media(HttpListenerContext context, string key)
    {
        var file = _Media.Get(key);
        if (file == null)
            return Text(context, 404, "Media not found");

        context.Response.StatusCode = 200;
        context.Response.ContentType = file.ContentType;
        context.Response.ContentLength64 = file.Content.Length;
        context.Response.OutputStream.Write(file.Content, 0, file.Content.Length);
        return 200;
    }

    /// <summary>
    /// 0 when the account is right, or when none is given and none is required.
    /// </summary>
    private int Authenticate(NameValueCollection query, bool required, out UserData user)
    {
        user = null;
        var login = query["ssid"];
        if (string.IsNullOrEmpty(login))
            return required ? 401 : 0;

        user = _Data.Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase) && u.Password == query["sspassword"]);
        return user == null ? 403 : 0;
    }

    private int Counted(HttpListenerContext context, UserData user, Func<int> answer)
    {
        if (user == null)
            return answer();

        var usage = UsageOf(user);
        lock (usage)
        {
            if (usage.Day != DateTime.UtcNow.Date)
            {
                usage.Day = DateTime.UtcNow.Date;
                usage.Requests = 0;
            }
            if (usage.Requests >= user.MaxRequestsPerDay)
                return Text(context, 430, "Daily request quota used up");
            if (usage.Running >= Math.Max(1, user.Threads))
                return Text(context, 429, "All threads of the account are busy");
            usage.Requests++;
            usage.Running++;
        }

        try
        {
            return answer();
        }
        finally
        {
            lock (usage)
                usage.Running--;
        }
    }

    private Usage UsageOf(UserData user)
    {
        lock (_Usage)
        {
            if (!_Usage.TryGetValue(user.Login, out var usage))
                _Usage[user.Login] = usage = new Usage { Day = DateTime.UtcNow.Date, Requests = user.RequestsToday };
            return usage;
        }
    }

    private object MediaEntry(string parent, int id, string media, string url)
    {
        var (type, region) = DataSet.ParseMedia(media);
        var file = _Media.Get(MediaStore.Key(parent, id, media));
        return new { type, parent, url, region, crc = file.Crc, md5 = file.Md5, sha1 = file.Sha1, format = file.Format };
    }

    private static IEnumerable<object> ByRegion(Dictionary<string, string> texts)
    {
        return (texts ?? new Dictionary<string, string>()).Select(t => new { region = t.Key, text = t.Value });
    }

    private static IEnumerable<object> ByLanguage(Dictionary<string, string> texts)
    {
        return (texts ?? new Dictionary<string, string>()).Select(t => new { langue = t.Key, text = t.Value });
    }

    private static int Number(string text)
    {
        return int.TryParse(text, out var value) ? value : 0;
    }

    private static int Json(HttpListenerContext context, object answer)
    {
        // Serialised as object, so every anonymous type is written in full.
        return Write(context, 200, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(answer, answer.GetType(), _JsonOptions));
    }

    private static int Text(HttpListenerContext context, int status, string message)
    {
        return Write(context, status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(message));
    }

    private static int Write(HttpListenerContext context, int status, string contenttype, byte[] content)
    {
        context.Response.StatusCode = status;
        context.Response.ContentType = contenttype;
        context.Response.ContentLength64 = content.Length;
        context.Response.OutputStream.Write(content, 0, content.Length);
        return status;
    }
}
