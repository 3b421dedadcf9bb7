// Stand-in for the VR WORLD app's web server (and the older CL app's /app and /vrw pages):
// the store behind every page, seeded from data.json, with the rules each page applies.
// Replies use the exact strings the app's callers test.
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

sealed record Reply(int Status, string Type, byte[] Body);

sealed class Member
{
	public string id, email, password, name, phone, birth, gender, job, device = "", recent, joined;
}

sealed class Store
{
	static readonly JsonSerializerOptions JsonOut = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly string[] Wheres = { "360video", "cinema", "tvmovie", "photo", "mind" };
	static readonly Dictionary<string, string> Bigop = new() { ["360video"] = "360동영상", ["cinema"] = "극장모드", ["tvmovie"] = "TV/영화", ["mind"] = "마인드트레이닝" };

	readonly JsonObject data;
	readonly List<JsonObject> contents, clItems;
	readonly List<Member> members = new();
	readonly List<JsonObject> reviews = new(), questions = new(), purchases = new();
	readonly Dictionary<string, string> media = new(); // path -> extension of a placeholder the server itself serves
	readonly HashSet<string> tokens = new(); // card tokens given by create_token2, each good for one charge
	int nextMember = 1, nextPurchase = 1, visitors;
	DateTime lastStamp;

	public Store()
	{
		using var s = typeof(Store).Assembly.GetManifestResourceStream("data.json");
		data = JsonNode.Parse(s).AsObject();
		contents = data["contents"].AsArray().Select(n => n.AsObject()).ToList();
		clItems = data["cl_items"].AsArray().Select(n => n.AsObject()).ToList();
		visitors = (int)data["cl_visitors"];
		AddMedia(data);
		foreach (var id in data["cl_youtube"].AsObject().Select(p => p.Key)) media["/vi/" + id + "/mqdefault.jpg"] = ".jpg";
	}

	// every image / video / audio URL in the data is served by the stand-in itself (content packages: Package)
	void AddMedia(JsonNode n)
	{
		if (n is JsonObject o) foreach (var p in o) AddMedia(p.Value);
		else if (n is JsonArray a) foreach (var e in a) AddMedia(e);
		else if (n is JsonValue v && v.TryGetValue(out string str))
			foreach (var url in str.Split('$'))
				if (Uri.TryCreate(url, UriKind.Absolute, out var u) && u.Scheme.StartsWith("http"))
				{
					string ext = Path.GetExtension(u.AbsolutePath).ToLowerInvariant();
					if (ext is ".png" or ".jpg" or ".jpeg" or ".mp4" or ".mp3") media[u.AbsolutePath] = ext;
				}
	}

	// path: the request path (any host); f: a form field, else a query field, else null
	public Reply Handle(string path, Func<string, string> f)
	{
		lock (this)
		{
			// Every image, video or audio path found in the data gets the same fixed Png, Mp4 or
			// Mp3 bytes for its kind, whatever file the URL names.
			if (media.TryGetValue(path, out var ext)) return Media(ext);
			// Any content's movieurl path is answered with the one zip that Package builds, so
			// every content downloads the same files. This check comes before the page names.
			if (contents.Any(c => new Uri((string)c["movieurl"]).AbsolutePath == path)) return Package();
			string name = path[(path.LastIndexOf('/') + 1)..];
			switch (name)
			{
				// members (plain text)
				case "member_join_mailcheck.php": return Text(ByEmail(f("email")) == null ? "정상" : "중복");
				case "member_join.php": return Text(Join(f));
				case "member_login.php": return Text(Login(f("email"), f("password"), f("device_code")));
				case "member_data.php": return Text(MemberData(ById(f("member_id"))));
				case "member_edit.php": return Text(Edit(f));
				case "member_delete.php": return Text(members.Remove(ById(f("member_id"))) ? "탈퇴처리 되었습니다" : "탈퇴 실패");
				case "member_join_joblist.php": return Text(string.Join("$", data["jobs"].AsArray().Select(j => (string)j)));
				case "member_find_password.php":
					return Text(members.Any(m => m.name == f("name") && m.email == f("email")) ? "정상" : "없는 계정");
				// store (JSON arrays)
				case "curation_list.php": return Json(data["curations"].AsArray().OrderBy(c => int.Parse((string)c["order_index"])));
				case "contents_list.php": return Json(ContentsList(f));
				case "world_info.php": return Json(data["worlds"].AsArray().Where(w => (string)w["id"] == f("world_id")));
				case "contents_hit_add.php": return Text(HitAdd(Content(f("contents_id"))));
				case "contents_payment_log.php": return Json(purchases.Where(p => (string)p["member_id"] == f("member_id")));
				case "contents_review_list.php": return Json(ReviewList(f("contents_id")));
				case "contents_review_add.php": return Text(ReviewAdd(f));
				case "contents_review_edit.php": return Text(ReviewEdit(f));
				case "contents_review_reply.php": return Text(ReviewReply(f));
				case "qna_add.php": return Text(QnaAdd(ById(f("member_id")), f("question")));
				case "qna_list.php": return Json(questions.Where(q => (string)q["writer"] == f("member_id")).Reverse());
				case "admin_data.php": return Json(data["terms"].AsObject().Where(t => t.Key == f("id")).Select(t => Obj(t.Value, ("id", t.Key))));
				// Stripe (billing stand-in)
				case "check.php": return Text("type_" + Brand(Digits(f("number")), true));
				case "create_token2.php": return CreateToken(f);
				case "charge.php": return Charge(f);
				// CL app (/app, /vrw)
				case "ad.php": return Json(data["cl_ads"].AsArray().Select(u => new JsonObject { ["ad_url"] = (string)u }));
				case "getvideo.php": return GetVideo(f("key"), f("videoid"));
				case "count_total.php": return Text((++visitors).ToString());
				case "curation_n.php": return Json(Curation(clItems.OrderByDescending(i => (string)i["createtime"])));
				case "curation_p.php": return Json(Curation(clItems.OrderByDescending(i => int.Parse((string)i["hit"]))));
				case "photo_detail.php": return Json(clItems.Where(i => (string)i["id"] == f("id")).SelectMany(i => i["photos"].AsArray()));
			}
			if (name.StartsWith("category_") && Wheres.Contains(Where(name, "category_")))
			{
				var cats = data["cl_categories"][Where(name, "category_")].AsArray();
				return Json(cats.Prepend(new JsonObject { ["categoryName"] = cats.Count.ToString() }));
			}
			if (name.StartsWith("count_") && Wheres.Contains(Where(name, "count_")))
				return Text(ClList(Where(name, "count_"), f("category")).Count().ToString());
			if (Wheres.Contains(Where(name, "")))
				return Json(ClList(Where(name, ""), f("category")).Select(i => Obj(i, ("photo_count", i["photos"]?.AsArray().Count.ToString()))));
			return new Reply(404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("Not Found"));
		}
	}

	#region members
	Member ByEmail(string email) => members.FirstOrDefault(m => m.email == email);
	Member ById(string id) => members.FirstOrDefault(m => m.id == id);
	static bool Filled(params string[] v) => v.All(s => !string.IsNullOrEmpty(s));

	string Join(Func<string, string> f)
	{
		if (!Filled(f("email"), f("password"), f("name"), f("phone"), f("birth"), f("gender"))) return "가입 실패: 정보 부족";
		if (ByEmail(f("email")) != null) return "가입 실패: 이미 가입된 이메일";
		string now = Stamp();
		members.Add(new Member { id = (nextMember++).ToString(), email = f("email"), password = f("password"), name = f("name"), phone = f("phone"),
			birth = f("birth"), gender = f("gender"), job = f("job") ?? "", recent = now, joined = now });
		return "가입 성공";
	}

	// A login that names its device (the login panel) is the member's new last access on that device; the reply
	// carries the device of the previous one. Re-authentication (password change, delete, after sign-up) sends none.
	string Login(string email, string password, string device)
	{
		var m = ByEmail(email);
		if (m == null) return "없는 계정";
		if (m.password != password) return "비밀번호 다름";
		string previous = m.device;
		if (device != null) { m.device = device; m.recent = Stamp(); }
		return "로그인 성공:" + m.id + "," + previous;
	}

	// read by position: 0 status, 1 id, 2 email, 3 name, 4 joined, 5 birth, 6 (unused), 7 last access, 8 gender, 9 job, 10 phone, 11 device
	static string MemberData(Member m) => m == null ? "없는 계정" :
		string.Join("$", "정상", m.id, m.email, m.name, m.joined, m.birth, "", m.recent, m.gender, m.job, m.phone, m.device);

	string Edit(Func<string, string> f)
	{
		var m = ById(f("member_id"));
		if (m == null || !Filled(f("email"), f("name"), f("password"), f("phone"), f("birth"), f("gender"))) return "변경 실패";
		if (members.Any(o => o != m && o.email == f("email"))) return "변경 실패: 이미 가입된 이메일";
		(m.email, m.name, m.password, m.phone, m.birth, m.gender, m.job) = (f("email"), f("name"), f("password"), f("phone"), f("birth"), f("gender"), f("job") ?? "");
		return "회원정보가 변경되었습니다";
	}
	#endregion

	#region store
	JsonObject Content(string id) => contents.FirstOrDefault(c => (string)c["id"] == id);

	// option 1 popular (hits), 2 latest, 3 user count (downloads); filters: curation title, search text, world
	IEnumerable<JsonNode> ContentsList(Func<string, string> f)
	{
		IEnumerable<JsonObject> list = contents;
		if (!string.IsNullOrEmpty(f("curation"))) list = list.Where(c => ((string)c["curation"]).Split('$').Contains(f("curation")));
		if (!string.IsNullOrEmpty(f("world_id"))) list = list.Where(c => (string)c["world_id"] == f("world_id"));
		if (!string.IsNullOrEmpty(f("search")))   // search_option 1: code search (the content's id)
			list = f("search_option") == "1" ? list.Where(c => (string)c["id"] == f("search"))
				: list.Where(c => ((string)c["title"] + " " + WorldName(c)).Contains(f("search"), StringComparison.OrdinalIgnoreCase));
		list = f("option") switch
		{
			"2" => list.OrderByDescending(c => (string)c["createtime"]),
			"3" => list.OrderByDescending(c => int.Parse((string)c["down"])),
			_ => list.OrderByDescending(c => int.Parse((string)c["hit"])),
		};
		return list.Select(c => Obj(c, ("worldname", WorldName(c))));
	}

	string WorldName(JsonObject c) => (string)data["worlds"].AsArray().FirstOrDefault(w => (string)w["id"] == (string)c["world_id"])?["title"] ?? "";

	static string HitAdd(JsonObject c)
	{
		if (c == null) return "없는 컨텐츠";
		c["hit"] = (int.Parse((string)c["hit"]) + 1).ToString();
		return "조회수 " + (string)c["hit"];
	}

	IEnumerable<JsonNode> ReviewList(string contentsId) => reviews.Where(r => (string)r["contents_id"] == contentsId).Reverse()
		.Select(r => Obj(r, ("user_name", ById((string)r["writer"])?.name ?? "")));

	JsonObject Review(string memberId, string contentsId) =>
		reviews.FirstOrDefault(r => (string)r["writer"] == memberId && (string)r["contents_id"] == contentsId);

	static bool Star(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) && v >= 0.5 && v <= 5 && v * 2 == Math.Floor(v * 2);

	// one review per member per content
	string ReviewAdd(Func<string, string> f)
	{
		if (ById(f("member_id")) == null || Content(f("contents_id")) == null || !Filled(f("review")) || !Star(f("star"))
			|| Review(f("member_id"), f("contents_id")) != null) return "리뷰 등록 실패";
		reviews.Add(new JsonObject { ["contents_id"] = f("contents_id"), ["writer"] = f("member_id"), ["star"] = f("star"),
			["review"] = f("review"), ["reply"] = "", ["createtime"] = Stamp() });
		return "리뷰를 등록하였습니다";
	}

	string ReviewEdit(Func<string, string> f)
	{
		var r = Review(f("member_id"), f("contents_id"));
		if (r == null || !Filled(f("review")) || !Star(f("star"))) return "리뷰 수정 실패";
		(r["star"], r["review"]) = (f("star"), f("review"));
		return "리뷰를 수정하였습니다";
	}

	// The page names no review: a world manager (admin of the content) answers its newest unanswered review,
	// or, when every review has an answer, rewrites the answer of the newest one.
	string ReviewReply(Func<string, string> f)
	{
		var c = Content(f("contents_id"));
		var list = reviews.Where(r => (string)r["contents_id"] == f("contents_id")).Reverse().ToList();
		var r = list.FirstOrDefault(x => (string)x["reply"] == "") ?? list.FirstOrDefault();
		if (c == null || r == null || !Filled(f("reply")) || ById(f("member_id")) == null
			|| !((string)c["admin"]).Split('$').Contains(f("member_id"))) return "답글 등록 실패";
		r["reply"] = f("reply");
		return "답글을 달았습니다";
	}

	string QnaAdd(Member m, string question)
	{
		if (m == null || !Filled(question)) return "질문 등록 실패";
		questions.Add(new JsonObject { ["question"] = question, ["writer"] = m.id, ["createtime"] = Stamp(), ["answer"] = "" });
		return "질문을 등록했습니다";
	}

	// A purchase of a content (its cost) or of what a content sells (price, in cents), only when the billing stand-in
	// accepts payments (a test's own call)
	public bool Buy(string memberId, string contentsId, string price = null)
	{
		lock (this)
		{
			var m = ById(memberId); var c = Content(contentsId);
			if (!ServerStandIn.PaymentsAccepted || m == null || c == null) return false;
			string id = (nextPurchase++).ToString();
			purchases.Add(new JsonObject { ["id"] = id, ["member_id"] = m.id, ["payer"] = m.email, ["contents_id"] = contentsId, ["price"] = price ?? (string)c["cost"],
				["method"] = "신용카드", ["receipt"] = "https://www.vrshop.example/vrworld/receipt.php?id=" + id, ["payment_time"] = Stamp() });
			return true;
		}
	}
	#endregion

	#region Stripe (billing stand-in: refuses unless a test set ServerStandIn.PaymentsAccepted)
	static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

	// brand from the number's prefix; a full-length number must also pass the Luhn check
	static string Brand(string n, bool partial)
	{
		string b = n.StartsWith('4') ? "visa"
			: n.Length >= 2 && n[0] == '3' && (n[1] == '4' || n[1] == '7') ? "ames"
			: n.Length >= 2 && n[0] == '5' && n[1] >= '1' && n[1] <= '5' ? "mastercard"
			: n.Length >= 4 && int.Parse(n[..4]) is >= 2221 and <= 2720 ? "mastercard" : "";
		bool full = n.Length >= (b == "ames" ? 15 : 16);
		return (full || !partial) && !Luhn(n) ? "" : b;
	}

	static bool Luhn(string n)
	{
		int sum = 0;
		for (int i = 0; i < n.Length; i++) { int d = n[n.Length - 1 - i] - '0'; if (i % 2 == 1) d = d * 2 > 9 ? d * 2 - 9 : d * 2; sum += d; }
		return n.Length >= 12 && sum % 10 == 0;
	}

	static readonly Reply refused = new(500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("card_declined"));

	Reply CreateToken(Func<string, string> f)
	{
		if (!ServerStandIn.PaymentsAccepted) return refused;
		string n = Digits(f("number")), brand = Brand(n, false);
		if (brand == "") return Luhn(n) ? Text("card_not_supported") : refused;
		bool okMonth = int.TryParse(f("exp_month"), out int mm) && mm is >= 1 and <= 12;
		bool okYear = int.TryParse(f("exp_year"), out int yy) && (yy > DateTime.Now.Year || yy == DateTime.Now.Year && mm >= DateTime.Now.Month);
		if (!okMonth || !okYear || Digits(f("cvc")).Length is < 3 or > 4) return refused;
		string token = "tok_" + Guid.NewGuid().ToString("N")[..24];
		lock (tokens) tokens.Add(token);
		return Text(token);
	}

	// the charge: a token of the member's card pays the price and the purchase is recorded
	Reply Charge(Func<string, string> f)
	{
		lock (tokens) if (!tokens.Remove(f("token") ?? "")) return refused;
		return Buy(f("member_id"), f("contents_id"), f("price")) ? Text("결제 성공") : refused;
	}
	#endregion

	#region CL app
	static string Where(string name, string prefix) => name.EndsWith(".php") ? name[prefix.Length..^4] : "";

	IEnumerable<JsonObject> ClList(string where, string category) =>
		clItems.Where(i => (string)i["where"] == where && (string)i["category"] == category);

	// nine items (the home screen reads exactly 0..8): n = newest, p = most viewed
	static IEnumerable<JsonNode> Curation(IEnumerable<JsonObject> items) => items.Where(i => Bigop.ContainsKey((string)i["where"])).Take(9)
		.Select(i => new JsonObject { ["title_kr"] = (string)i["title_kr"], ["title_en"] = (string)i["title_en"], ["title_cn"] = (string)i["title_cn"],
			["bigop"] = Bigop[(string)i["where"]], ["video_url"] = (string)i["video_url"], ["main_img"] = (string)i["thumb_img"] });

	// the YouTube-to-file lookup answers from the data file's own entries
	Reply GetVideo(string key, string videoid)
	{
		if (key != "youtubeDownloader") return new Reply(403, "text/plain; charset=utf-8", Array.Empty<byte>());
		string id = (videoid ?? "").Contains("v=") ? videoid[(videoid.IndexOf("v=") + 2)..].Split('&')[0] : (videoid ?? "").TrimEnd('/').Split('/')[^1];
		string url = (string)data["cl_youtube"][id];
		return url == null ? new Reply(404, "text/plain; charset=utf-8", Array.Empty<byte>()) : Text(url);
	}
	#endregion

	#region replies
	string Stamp()
	{
		var now = DateTime.Now;
		now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
		lastStamp = now > lastStamp ? now : lastStamp.AddSeconds(1); // every access stamp differs from the one before
		return lastStamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}

	static JsonObject Obj(JsonNode n, params (string key, string value)[] extra)
	{
		var o = n.DeepClone().AsObject();
		o.Remove("photos");
		foreach (var (k, v) in extra) if (v != null) o[k] = v;
		return o;
	}

	static Reply Text(string s) => new(200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(s));

	static Reply Json(IEnumerable<JsonNode> items) =>
		new(200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(new JsonArray(items.Select(i => i.DeepClone()).ToArray()).ToJsonString(JsonOut)));

	static readonly byte[] Png = MakePng(320, 180);
	static readonly byte[] Mp4 = { 0, 0, 0, 24, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'i', (byte)'s', (byte)'o', (byte)'m', 0, 0, 2, 0,
		(byte)'i', (byte)'s', (byte)'o', (byte)'m', (byte)'m', (byte)'p', (byte)'4', (byte)'2' };
	static readonly byte[] Mp3 = new byte[] { 0xFF, 0xFB, 0x90, 0x64 }.Concat(new byte[413]).ToArray(); // one silent MPEG-1 layer III frame

	static Reply Media(string ext) => ext switch
	{
		".mp4" => new(200, "video/mp4", Mp4),
		".mp3" => new(200, "audio/mpeg", Mp3),
		_ => new(200, "image/png", Png), // every placeholder image is a PNG, whatever the URL's extension
	};

	// a content package: the one small content shipped in content/ (DataFile, Object, Sound, Texture, Video) as a zip
	static Reply Package()
	{
		var z = new MemoryStream();
		using (var zip = new System.IO.Compression.ZipArchive(z, System.IO.Compression.ZipArchiveMode.Create, true))
		{
			foreach (var dir in new[] { "DataFile/", "Object/", "Sound/", "Texture/", "Video/" }) zip.CreateEntry(dir);
			foreach (var res in typeof(Store).Assembly.GetManifestResourceNames().Where(r => r.StartsWith("content/")))
				using (var e = zip.CreateEntry(res["content/".Length..]).Open())
					typeof(Store).Assembly.GetManifestResourceStream(res).CopyTo(e);
		}
		return new(200, "application/zip", z.ToArray());
	}

	// a blank (light grey) RGB PNG of the given size
	static byte[] MakePng(int w, int h)
	{
		var raw = new byte[(w * 3 + 1) * h];
		for (int y = 0; y < h; y++) Array.Fill(raw, (byte)200, y * (w * 3 + 1) + 1, w * 3);
		var z = new MemoryStream();
		using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) zs.Write(raw);
		var png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		void Chunk(string type, byte[] body)
		{
			var t = Encoding.ASCII.GetBytes(type);
			png.Write(BE((uint)body.Length)); png.Write(t); png.Write(body);
			png.Write(BE(Crc(t.Concat(body))));
		}
		Chunk("IHDR", BE((uint)w).Concat(BE((uint)h)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
		Chunk("IDAT", z.ToArray());
		Chunk("IEND", Array.Empty<byte>());
		return png.ToArray();
	}

	static byte[] BE(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

	static uint Crc(IEnumerable<byte> bytes)
	{
		uint c = 0xFFFFFFFF;
		foreach (byte b in bytes) { c ^= b; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
		return ~c;
	}
	#endregion
}
