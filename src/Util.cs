/*
 * Static helpers and extension methods for a Unity game: a cached DPI value, random shuffles and
 * index picks, number and time formatting, transform-hierarchy utilities, random points in
 * circles, rings and ellipses, angle and direction maths, and conversion of IPv4 or IPv6 text to a
 * full colon-separated IPv6 form. Most helpers stand alone. RandomArray(total, num) and
 * RandomIndices share the private partial shuffle RandomArray(int[], int). ToIpv6 first calls
 * BuildKey to get 32 hex digits, then calls SplitKey to group them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using com.syvanex.io;

public static class Util
{
    public static bool isMi = false;

    /// <summary>
    /// A value of -1 means the DPI has not been fetched yet; the first read of Dpi queries the
    /// plugin and later reads reuse the result.
    /// </summary>
    private static float dpicache = -1;
    public static float Dpi
    {
        get
        {
            if (dpicache < 0)
            {
                dpicache = GWPlugin.dpi();
            }
            return dpicache;
        }
    }

    static readonly System.Random ran = new System.Random();
    /// <summary>
    /// Fisher–Yates shuffle in place: position i swaps with a random j in [i, total), since Next
    /// excludes its upper bound.
    /// </summary>
    public static void RandomShufle<T>(this List<T> list)
	{
        int total = list.Count;
        for (int i = 0; i < total; ++i)
		{
            T tmp = list[i];
            int j = ran.Next(i, total);
            list[i] = list[j];
            list[j] = tmp;
        }
    }

    public static string toBase64(this string str)
	{
        // Encodes the string as UTF-8 bytes and then as Base64, for example "A" gives "QQ==".
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
        return System.Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// With merge the result is just the sum. Otherwise v1 is followed by a signed v2, wrapped in
    /// [00ffff]…[-] colour tags when colored is set. For example (10, 3, true) gives
    /// "10[00ffff]+3[-]", (10, -2) gives "10-2" and (10, 0) gives "10+0".
    /// </summary>
    public static string GetLeveldStr(int v1, int v2, bool colored = false, bool merge = false)
	{
        StringBuilder sb = new StringBuilder();
        if (merge)
        {
            sb.Append(v1 + v2);
        }
        else
        {
            sb.Append(v1);
            if (v2 > 0)
            {
                if (colored) { sb.AppendFormat("[00ffff]+{0}[-]", v2); }
                else { sb.Append('+').Append(v2); }
            }
            else if (v2 < 0)
            {
                if (colored) { sb.AppendFormat("[00ffff]-{0}[-]", -v2); }
                else { sb.Append('-').Append(-v2); }
            }
            else
            {
                sb.Append('+').Append(v2);
            }
        }
        return sb.ToString();
    }

    public static string GetLeveldStr(int v1)
	{
        // The capacity of 43 only preallocates and does not limit the output.
        StringBuilder sb = new StringBuilder(43);
        sb.Append(v1);
        return sb.ToString();
    }

    public static string GetLeveldStr(float v1)
	{
        StringBuilder sb = new StringBuilder(43);
        sb.Append(v1);
        return sb.ToString();
    }

    /// <summary>
    /// Unlike GetLeveldStr, a zero addValue adds nothing: (5, 0) gives "5", while (5, -3) gives
    /// "5-3".
    /// </summary>
    public static string Format(int baseValue, int addValue)
	{
        StringBuilder sb = new StringBuilder();
        sb.Append(baseValue);
        if (addValue > 0)
        {
            sb.Append('+').Append(addValue);
        }
        else if (addValue < 0)
        {
            sb.Append('-').Append(-addValue);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Sets the layer depth-first on the object and every descendant; the recursion depth equals
    /// the hierarchy depth.
    /// </summary>
    public static void ChangeLayer(this GameObject go, int layer)
	{
        go.layer = layer;
        var transform = go.transform;
        int loop = transform.childCount;
        for (int i = 0; i < loop; i++)
		{
            transform.GetChild(i).gameObject.ChangeLayer(layer);
        }
    }

    /// <summary>
    /// obj must be a GameObject carrying a SideRecord. DoMarshal supplies the behaviour, which is
    /// filled from record.octets and then cast to T. A failing cast throws InvalidCastException.
    /// </summary>
    public static T UnmarshalBehaviourAsType<T>(this UnityEngine.Object obj)
    {
        GameObject gameObject = (GameObject)obj;
        SideRecord record = gameObject.GetComponent<SideRecord>();
        IMarshalableBehavior behavior = record.DoMarshal();
        behavior.unmarshal(record.octets);
        return (T)behavior;
    }

    /// <summary>
    /// Depth-first pre-order search that returns the first match. The root is compared only when
    /// fromRoot is set. Recursive calls leave fromRoot false because each child has already been
    /// compared before the call descends into it.
    /// </summary>
    public static Transform FindChildrenRecursive(this Transform root, string name, bool fromRoot = false)
	{
        if (fromRoot && root.name == name)
		{
            return root;
        }
        foreach (Transform child in root)
        {
            if (child.name == name)
                return child;
            var trans = FindChildrenRecursive(child, name);
            if (trans != null) return trans;
        }
        return null;
    }

    /// <summary>
    /// Only a child already named mark prevents a new instance. The instance is renamed to mark so
    /// that later calls find it instead of adding a duplicate. It is offset along the host's local
    /// up axis.
    /// </summary>
    public static void AttachMark(this Transform host, string mark, float offset)
    {
        if (host != null)
        {
            Transform found = host.FindChild(mark);
            if (found == null)
            {
                GameObject prototype = ACache.GetPrototype(mark);
                if (prototype == null)
				{
                    Debug.LogError(string.Format("Can't find {0}", mark));
                }
                else
                {
                    GameObject ins = (GameObject)GameObject.Instantiate(prototype);
                    ins.name = mark;
                    Transform ins_t = ins.transform;
                    ins_t.parent = host.transform;
                    ins_t.localPosition = Vector3.up * offset;
                    ins_t.localScale = Vector3.one;
                }
            }
        }
    }

    public static void RemoveMark(this Transform host, string mark)
    {
        if (host != null)
        {
            Transform found = host.FindChild(mark);
            if (found != null)
            {
                // Unity destroys objects only at the end of the frame, so detaching first stops
                // FindChild from still returning the mark later in the same frame.
                found.parent = null;
                UnityEngine.Object.Destroy(found.gameObject);
            }
        }
    }

    public static string GetFileTitle(this FileInfo file)
	{
        // Cuts the name at the extension, for example "report.txt" gives "report".
        return file.Name.Remove(file.Name.IndexOf(file.Extension, StringComparison.Ordinal));
    }

    public static string GetFullFileTitle(this FileInfo file)
    {
        // Directory length plus the extension's index in the name gives the cut point: "/d/a.txt"
        // has FullName length 8, Name length 5 and index 1, so Remove(4) gives "/d/a".
        return file.FullName.Remove(file.FullName.Length - file.Name.Length + file.Name.IndexOf(file.Extension, StringComparison.Ordinal));
    }

    public static Color RandomColor()
	{
        return new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
    }

	/// <summary>
	/// Divides 360° into one equal sector per point. Each point gets a random angle inside its
	/// sector and a random distance in [0, radius]. With four points the sectors are 0–90°,
	/// 90–180°, 180–270° and 270–360°. A one-element array gets the origin.
	/// </summary>
	public static void UniformInCircle(Vector2[] cachedBulletpoints, float radius)
	{
		int numParticles = cachedBulletpoints.Length;
		if (numParticles <= 1)
		{
			cachedBulletpoints[0] = new Vector2(0, 0);
			return;
		}

		// const angle, then radius from 0 to radius ??
		float starta = 0;
		float da = 360f / numParticles;
		for (int i = 0; i < numParticles; ++i)
		{
			float a = UnityEngine.Random.Range(starta, starta + da);
			float ra = Mathf.Deg2Rad * a;
			cachedBulletpoints[i] = new Vector2(Mathf.Cos(ra), Mathf.Sin(ra)) * UnityEngine.Random.Range(0, radius);
			starta += da;
		}
	}

    /// <summary>
    /// Divides the radius into equal bands, one per point, and places point i at a random angle in
    /// the band [i·da, (i+1)·da]. For example, radius 1 with four points gives bands 0–0.25,
    /// 0.25–0.5, 0.5–0.75 and 0.75–1.
    /// </summary>
    public static void UniformInCircle2(Vector2[] cachedBulletpoints, float radius)
    {
        int numParticles = cachedBulletpoints.Length;
        if (numParticles <= 1)
        {
            cachedBulletpoints[0] = new Vector2(0, 0);
            return;
        }

        // const radius span, then angle random ?? 
        float da = radius / numParticles;
        float startR = 0;
        for (int i = 0; i < numParticles; ++i)
        {
            cachedBulletpoints[i] = RandomInRing(startR, startR + da);
            startR += da;
        }
    }

    public static Vector3 RandomOnRing(float radius)
    {
        // Returns a point at exactly radius from the origin in the XY plane, with z equal to 0.
        float a = Mathf.Deg2Rad * UnityEngine.Random.Range(0f, 360f);
        Vector3 temp = new Vector3(Mathf.Cos(a), Mathf.Sin(a), 0);
        return temp * radius;
    }

    public static Vector2 RandomInRing(float minradius, float maxradius)
    {
        float a = Mathf.Deg2Rad * UnityEngine.Random.Range(0f, 360f);
        Vector2 temp = new Vector2(Mathf.Cos(a), Mathf.Sin(a));
        // The distance is drawn uniformly between minradius and maxradius, and the angle uniformly
        // over the full circle.
        return temp * UnityEngine.Random.Range(minradius, maxradius);
    }

    /// <summary>
    /// x is drawn across the full width, and y is then limited to the ellipse's half-height at that
    /// x, ry·√(1 − x²/rx²). For example, rx = 2, ry = 1 and x = 1 gives yMax ≈ 0.866.
    /// </summary>
    public static Vector2 InsideEllipse(float rx, float ry)
	{
		float x = UnityEngine.Random.Range(-rx, rx);
		float yMax = Mathf.Sqrt(ry * ry * (1 - (x * x) / (rx * rx)));
		return new Vector2(x, UnityEngine.Random.Range(-yMax, yMax));
	}

    public static Quaternion RandomQuaternionInY()
	{
        return Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0);
    }

    public static Quaternion RandomQuaternion()
	{
        return Quaternion.Euler(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f));
    }

    public static int Alternative(int v1, int v2)
	{
        // Returns v1 or v2, each about half of the time.
        return UnityEngine.Random.Range(0f, 1f) < 0.5f ? v1 : v2;
    }
  
	/// <summary>
	/// Partial Fisher–Yates that picks num distinct entries. Each pick comes from the still-unused
	/// front part, and the chosen slot is then overwritten by the last unused entry. For example,
	/// [0,1,2,3] with a first pick at index 1 returns 1 first and leaves [0,3,2,3], with only
	/// indices 0–2 still in play. The caller's array is modified.
	/// </summary>
	static int[] RandomArray(int[] resources, int num)
	{
		int start = 0;
		int left = resources.Length;
		int[] ret = new int[num];
		while (start < num)
		{
			int index = UnityEngine.Random.Range (0, left - start);
			index = Mathf.Clamp (index, 0, resources.Length - 1);
			ret[start] = resources[index];
			resources [index] = resources[left - 1 - start];
			++start;
		}
		return ret;
	}

    /// <summary>
    /// When total &lt; num an error is logged, but execution continues. The candidates are 0 to
    /// total−1.
    /// </summary>
    public static int[] RandomArray(int total, int num)
    {
        if (total < num)
        {
            Debug.LogError ("Fuck RandomArray");
        }
        int[] resources = new int[total];
        for (int i = 0; i < total; ++i)
		{
            resources[i] = i;
        }
        return RandomArray(resources, num);
    }

	/// <summary>
	/// Collects every index in [0, total) not found in excepts and returns one of them uniformly.
	/// For example, total 5 with excepts [1,3] picks from 0, 2 and 4. The array size assumes
	/// excepts holds distinct values inside that range.
	/// </summary>
	public static int RandomIndex(int total, List<int> excepts)
	{
		int exceptLength = total - excepts.Count;
		int[] random = new int[exceptLength];
		int loop = 0;
		int index = 0;
		while (loop < total && index < exceptLength)
		{
			if (excepts.IndexOf(loop) == -1)
			{
				random[index++] = loop++;
			}
			else
			{
				++loop;
			}
		}
		return random[UnityEngine.Random.Range(0, random.Length)];
	}

	/// <summary>
	/// Builds the same candidate list as RandomIndex, clamps num to its length, and then takes num
	/// distinct values through the partial shuffle.
	/// </summary>
	public static int[] RandomIndices(int total, int num, List<int> excepts)
	{
		int exceptLength = total - excepts.Count;
		if (num > exceptLength)
		{
			num = exceptLength;
		}
		int[] random = new int[exceptLength];
		int loop = 0;
		int index = 0;
		while (loop < total && index < exceptLength)
		{
			if (excepts.IndexOf(loop) == -1)
			{
				random[index++] = loop++;
			}
			else
			{
				++loop;
			}
		}
		return RandomArray(random, num);
	}

    /// <summary>
    /// Maps angles above 180 into the negative range, for example 270 becomes −90. Values at or
    /// below 180 are returned unchanged.
    /// </summary>
    public static float NormlizeAnge(float angle)
	{
        if (angle > 180)
        {
            return angle - 360;
        }
        return angle;
    }

    /// <summary>
    /// Applies the same above-180 shift to each Euler component independently.
    /// </summary>
    public static Vector3 Normlize(Vector3 tmp)
    {
        Vector3 ret = tmp;
        if (ret.x > 180) { ret.x -= 360; }
        if (ret.y > 180) { ret.y -= 360; }
        if (ret.z > 180) { ret.z -= 360; }
        return ret;
    }

    /// <summary>
    /// Rounds the angle to the nearest quarter turn: 0 is ahead, 1 is at 90°, 2 at 180° and 3 at
    /// 270°. For example, 350° gives (int)4.39 % 4 = 0. GetDirection's zero-offset result of 4 also
    /// maps to 0.
    /// </summary>
    public static int ToDirection4(Vector3 forward, Vector3 offset)
    {
        float angle = GetDirection(forward, offset);

        return (int)(angle / 90.0f + 0.5f) % 4;
    }

    /// <summary>
    /// Both vectors are flattened to the XZ plane; they are value copies, so the caller's vectors
    /// are unchanged. The angle is measured clockwise seen from above: forward (0,0,1) with offset
    /// (1,0,0) gives 90, and with (-1,0,0) gives 270. A near-zero offset returns 4 instead of an
    /// angle.
    /// </summary>
    public static float GetDirection(Vector3 forward, Vector3 offset)
    {
        forward.y = offset.y = 0.0f;
        if (offset.magnitude < 0.0001f)
        {
            return 4;
        }

        float angle = Vector3.Angle(forward, offset);
        Vector3 cross = Vector3.Cross(forward, offset);
        if (cross.y < 0)
        {
            angle = 360 - angle;
        }

        return angle;
    }

    /// <summary>
    /// Solves h = |v|·t + g·t²/2 for the positive t, treating v as the initial downward speed. For
    /// example, v = 0, h = 5 and g = 10 gives √100 / 10 = 1.
    /// </summary>
    public static float FreeFallTime(float v, float h, float g)
	{
        return (Mathf.Sqrt(v * v + 2 * g * h) - Mathf.Abs(v)) / g;
    }

    public static Octets AsOctets(this string self)
	{
        // Wraps the string's UTF-16 encoding as Octets.
        return Octets.wrap(self, "utf-16");
    }

    public static bool IsSimilar(int side, int side2)
    {
        // Equal sides count as similar unless both equal 4.
        return (side == side2) && (side != 4);
    }

    public static void ReleaseToPool<T>(this List<T> list) where T : class, new()
	{
        // The list is only cleared; nothing is stored elsewhere.
        list.Clear();
    }

    public static Transform RandomTransform(Transform[] transforms)
    {
        // The int overload of Range excludes int.MaxValue, and the modulo folds the value into a
        // valid index. An empty array throws DivideByZeroException.
        int index = UnityEngine.Random.Range(0, int.MaxValue) % transforms.Length;
        return transforms[index];
    }

    public static Transform RandomTransform(List<Transform> transforms)
    {
        int index = UnityEngine.Random.Range(0, int.MaxValue) % transforms.Count;
        return transforms[index];
    }

    public static bool Intersect(Vector3 pos1, Vector3 pos2, float dis = 0.7f)
    {
        // The test is inclusive, so a distance equal to dis counts as intersecting.
        return Vector3.Distance(pos1, pos2) <= dis;
    }

    public static float CalcPitch(Vector3 dir)
    {
        // Takes the angle between dir and its horizontal projection, positive when pointing down
        // and negative when pointing up. For example, (0,-1,1) gives 45.
        float mul = dir.y < 0 ? 1 : -1;
        Vector3 proj = new Vector3(dir.x, 0, dir.z);
        return mul * Vector3.Angle(dir, proj);
    }

    public static float CalcYaw(Vector3 dir1, Vector3 dir2)
    {
        // The result is an unsigned horizontal angle from 0 to 180, so left and right turns cannot
        // be told apart.
        dir1.y = dir2.y = 0;
        return Vector3.Angle(dir1, dir2);
    }

    /// <summary>
    /// Copies the local pose and then descends into dest children whose names match src children;
    /// src children without a same-named counterpart are skipped along with their subtrees.
    /// curLevel counts the levels copied, so maxLevel 1 copies only dest itself.
    /// </summary>
    public static void CopyRecursive(this Transform dest, Transform src, int maxLevel = int.MaxValue, int curLevel = 0)
	{
        dest.localPosition = src.localPosition;
        dest.localRotation = src.localRotation;
        dest.localScale = src.localScale;
        ++curLevel;
        if (curLevel >= maxLevel)
        {
            return;
        }
        foreach (Transform i in src.transform)
		{
            Transform child = dest.FindChild(i.name);
            if (child != null)
			{
                CopyRecursive(child, i.transform, maxLevel, curLevel);
            }
        }
    }

    /// <summary>
    /// Maps each character to an entry of TextPool.SpecialNumber by its offset from '0', so only
    /// digit characters are expected.
    /// </summary>
    static StringBuilder Convert(string num)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < num.Length; ++i)
		{
            sb.Append(TextPool.SpecialNumber[num[i] - '0']);
        }
        return sb;
    }

    /// <summary>
    /// When the text is two characters long, d1 d2 becomes d1 十 d2. Under 20 the leading digit is
    /// dropped, and for multiples of ten the trailing one is. So 15 gives 十5, 20 gives 2十, and 10
    /// gives 十 alone.
    /// </summary>
    public static string Convert(int number)
    {
        var sb = Convert(number.ToString());
        if (sb.Length == 2)
        {
            /// 十 or 十几　not 一十几
            sb.Insert(1, "十");
            if (number < 20)
            {
                sb.Remove(0, 1);
            }
            if (number % 10 == 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
        }
        return sb.ToString();
    }

    public static void Quit()
    {
        Debug.Log ("Quit triggered");
        // The app quits only when a delegate exists and its TriggerExit returns true.
        if (ThirdPartyDelegate.Instance != null && ThirdPartyDelegate.Instance.TriggerExit())
        {
            Application.Quit();
        }
    }

	public static Color ColorByUInt(int color)
	{
		// Reads 0xRRGGBB from the int: 0x00ff8000 gives (1, about 0.5, 0). Any bits above the red
		// byte would add to red.
		return new Color((color >> 16) / 255.0f, ((color & 0x0000ff00) >> 8) / 255.0f, (color & 0xff) / 255.0f);
	}

    public static void Print(string title,Dictionary<string,object> para = null)
    {
    }

    public static string ToHHMMSS(int secs){
        // Hours do not wrap at 24: 3725 gives 01:02:05 and 90000 gives 25:00:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", secs / 60 / 60, (secs / 60) % 60, secs % 60);
    }

    public static string ToHHMM(int secs){
        // Seconds are truncated, not rounded: 3725 gives 01:02.
        return string.Format("{0:D2}:{1:D2}", secs / 60 / 60, (secs / 60) % 60);
    }

    public static string ToMMSS(int secs){
        // Minutes are not capped at 59: 3725 gives 62:05.
        return string.Format("{0:D2}:{1:D2}", secs / 60, secs % 60);
    }

    public static int GetValue(this Dictionary<int,int> map,int key){
        // A missing key yields 0 instead of throwing.
        return map.ContainsKey(key) ? map[key]:0;
    }

    public static  string GetString(this Dictionary<int,int> map,int key){
        // The number is formatted in the invariant culture, and a missing key gives "0".
        return map.ContainsKey(key) ? map[key].ToString(System.Globalization.CultureInfo.InvariantCulture) : 0.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static Vector3 toVector3(IList<float> b){
        // Fewer than three elements gives the zero vector; elements past the third are ignored.
        return b.Count > 2 ? new Vector3(b[0], b[1], b[2]) : Vector3.zero;
    }

    public static Vector3 toVector3(IList<int> b){
        return b.Count > 2 ? new Vector3(b[0], b[1], b[2]) : Vector3.zero;
    }

    public static Quaternion toQuatenion(IList<int> b){
        // Missing Euler components default to 0, and an empty list gives the identity rotation.
        if (b.Count > 2) {
            return Quaternion.Euler (b[0], b[1], b[2]);
        } else if (b.Count == 2) {
            return Quaternion.Euler (b[0], b[1], 0);
        } else if (b.Count == 1) {
            return Quaternion.Euler (b[0], 0, 0);
        }
        return Quaternion.identity;
    }

    public static Quaternion toQuatenion(IList<float> b){
        if (b.Count > 2) {
            return Quaternion.Euler (b[0], b[1], b[2]);
        } else if (b.Count == 2) {
            return Quaternion.Euler (b[0], b[1], 0);
        } else if (b.Count == 1) {
            return Quaternion.Euler (b[0], 0, 0);
        }
        return Quaternion.identity;
    }

    /// <summary>
    /// IPv6 text has eight groups of four hex digits. An embedded IPv4 address takes the last two
    /// groups, written as four octets of two hex digits each.
    /// </summary>
    private const int IPV6Length = 8;
    private const int IPV4Length = 4;
    private const int IPV4ParmLength = 2;
    private const int IPV6ParmLength = 4;
    /// <summary>
    /// Matches a dotted quad whose octets are 0–255, each without a leading zero unless the octet
    /// is 0 itself.
    /// </summary>
    private static System.Text.RegularExpressions.Regex ipv4Reg = new System.Text.RegularExpressions.Regex(
        @"^((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])$");

    public static bool IsIpv4(string ip){
        return ipv4Reg.IsMatch(ip);
    }

    /// <summary>
    /// Builds 32 hex digits with no separators. Which branch runs depends on whether '.', ':' and
    /// "::" are present, and at most one branch matches. Separators become '&amp;' before
    /// splitting, and an empty entry marks a "::".
    /// </summary>
    private static string BuildKey(string ipAddress)
    {
        string key = string.Empty;
        int havePos = ipAddress.IndexOf(".");
        int havePos1 = ipAddress.IndexOf(":");
        int havePos2 = ipAddress.IndexOf("::");
        ipAddress = ipAddress.Replace(".", "&");
        ipAddress = ipAddress.Replace(":", "&");
        //ip: 10.0.0.9
        if ((havePos != -1) && (havePos1 == -1))
        {
            String[] ips = ipAddress.Split('&');

            for (int i = 0; i < IPV6Length - IPV4ParmLength; i++)
            {
                if (i == IPV6Length - IPV4ParmLength - 1)
                {
                    key += "ffff";
                }
                else
                {
                    key += "0000";
                }
            }
            for (int i = 0; i < IPV4Length; i++)
            {
                int tempInt = System.Convert.ToInt32(ips[i]);
                ips[i] = tempInt.ToString("x");
                for (int j = 0; j < (IPV4ParmLength - ips[i].Length); j++)
                {
                    key += "0";
                }
                key += ips[i];
            }
        }
        if ((havePos != -1) && (havePos1 != -1) && (havePos2 == -1))
        {
            // Full IPv6 with a dotted tail: the first six groups are padded to four digits, and
            // the next four entries are decimal octets converted to hex.
            String[] ips = ipAddress.Split('&');
            for (int i = 0; i < IPV6Length - IPV4ParmLength; i++)
            {
                for (int j = 0; j < (IPV6ParmLength - ips[i].Length); j++)
                {
                    key += "0";
                }
                key += ips[i];
            }
            for (int i = 0; i < IPV4Length; i++)
            {
                int tempInt = System.Convert.ToInt32(ips[i + IPV6Length - IPV4ParmLength]);
                ips[i] = tempInt.ToString("x");
                for (int j = 0; j < (IPV4ParmLength - ips[i].Length); j++)
                {
                    key += "0";
                }
                key += ips[i];
            }
        }
        if ((havePos2 != -1) && (havePos != -1))
        {

            String[] ips = ipAddress.Split('&');
            String[] newIps = new String[IPV6Length + IPV4ParmLength];
            int ipAddressIndex = 0;
            int newIpsIndex = 0;
            if (String.Empty.Equals(ips[0]))
            {
                for (int i = 0; i < IPV6Length + IPV4ParmLength - (ips.Length - 2); i++)
                {
                    newIps[i] = "0000";
                    newIpsIndex++;
                }
                for (int i = 2; i < ips.Length; i++)
                {
                    newIps[newIpsIndex] = ips[i];
                    newIpsIndex++;
                }
            }
            else
            {
                for (int i = 0; i < ips.Length; i++)
                {
                    if (String.Empty.Equals(ips[i]))
                    {
                        for (int j = 0; j < IPV6Length + IPV4ParmLength - ips.Length + 1; j++)
                        {
                            newIps[newIpsIndex] = "0000";
                            newIpsIndex++;
                        }
                    }
                    else
                    {
                        newIps[newIpsIndex] = ips[i];
                        newIpsIndex++;
                    }
                }
            }
            for (int i = 0; i < IPV6Length - IPV4ParmLength; i++)
            {
                for (int j = 0; j < (IPV6ParmLength - newIps[i].Length); j++)
                {
                    key += "0";
                }
                key += newIps[i];
                ipAddressIndex++;
            }
            for (int i = 0; i < IPV4Length; i++)
            {
                int tempInt = System.Convert.ToInt32(newIps[ipAddressIndex]);
                newIps[ipAddressIndex] = tempInt.ToString("x");
                for (int j = 0; j < (IPV4ParmLength - newIps[ipAddressIndex].Length); j++)
                {
                    key += "0";
                }
                key += newIps[ipAddressIndex];
                ipAddressIndex++;
            }
        }
        //Test ip : 1080:0000:0000:0000:0008:0800:200C:417A
        if ((havePos1 != -1) && (havePos == -1) && (havePos2 == -1))
        {
            // Full eight-group IPv6, with each group left-padded to four digits.
            String[] ips = ipAddress.Split('&');
            for (int i = 0; i < IPV6Length; i++)
            {
                for (int j = 0; j < (IPV6ParmLength - ips[i].Length); j++)
                {
                    key += "0";
                }
                key += ips[i];
            }
        }
        //Test ip::1080:8:800:200C:417A
        if ((havePos2 != -1) && (havePos == -1))
        {
            // Compressed pure IPv6. "::1" splits into ["","","1"] and gets 8 − 1 = 7 zero groups
            // before 0001. "fe80::1" splits into ["fe80","","1"], and the middle empty entry
            // becomes 8 − 3 + 1 = 6 zero groups.
            String[] ips = ipAddress.Split('&');
            String[] newIps = new String[IPV6Length];
            int newIpsIndex = 0;
            if (String.Empty.Equals(ips[0]))
            {
                for (int i = 0; i < IPV6Length - (ips.Length - 2); i++)
                {
                    newIps[i] = "0000";
                    newIpsIndex++;
                }
                for (int i = 2; i < ips.Length; i++)
                {
                    newIps[newIpsIndex] = ips[i];
                    newIpsIndex++;
                }
            }
            else
            {
                for (int i = 0; i < ips.Length; i++)
                {
                    if (String.Empty.Equals(ips[i]))
                    {
                        for (int j = 0; j < IPV6Length - ips.Length + 1; j++)
                        {
                            newIps[newIpsIndex] = "0000";
                            newIpsIndex++;
                        }
                    }
                    else
                    {
                        newIps[newIpsIndex] = ips[i];
                        newIpsIndex++;
                    }
                }
            }
            for (int i = 0; i < IPV6Length; i++)
            {
                for (int j = 0; j < (IPV6ParmLength - newIps[i].Length); j++)
                {
                    key += "0";
                }
                key += newIps[i];
            }
        }

        // Input with neither '.' nor ':' matches no branch and returns an empty string.
        return key;
    }
    public static string ToIpv6(string ip)
    {
        String ip16 = BuildKey(ip);
        return SplitKey(ip16);

    }
    /// <summary>
    /// The result is empty when, after deleting every "0000" run from the first 24 hex digits,
    /// nothing or exactly "FFFF" remains. Otherwise the key is cut into 4-digit groups joined with
    /// ':'. A key shorter than 24 characters, such as BuildKey's empty result, makes Substring
    /// throw ArgumentOutOfRangeException.
    /// </summary>
    private static String SplitKey(String key)
    {
        String result = String.Empty;
        String ipAdress = String.Empty;
        String temp = String.Empty;
        String temp1 = key.Substring(0, 24);
        String replace = temp1.Replace("0000", String.Empty).Trim();
        if (!String.Empty.Equals(replace)&&!"FFFF".Equals(replace))
        {

            while (!String.Empty.Equals(key))
            {
                temp = key.Substring(0, 4);
                key = key.Substring(4);
                // The first group is written without a leading colon.
                if (String.Empty.Equals(ipAdress))
                {
                    ipAdress = temp;
                }
                else
                {
                    ipAdress += ":" + temp;
                }
            }
            result = ipAdress;
        }
        return result;
    }
}
