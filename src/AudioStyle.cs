/*
 * Defines audio data and name tables: serializable holders for clip playback settings, a cached
 * registry of gender and language pairs, voice path prefixes, lazily built lists of voice event
 * names for the system, talk and extra groups, and constants for effect and hit sounds.
 * AudioProperty objects are only created through its private constructor, which registers each one
 * in a static dictionary, and From hands back the registered object for a pair once it exists.
 * Each Events list is built on the first read and the same list is returned after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Gender = AudioConfig.Gender;
using Language = AudioConfig.Language;

#region Struct
/// <summary>
/// Serializable so the fields can be shown and saved by Unity; by default there is no looping, no
/// delay, no gap and full volume.
/// </summary>
[Serializable]
public class AudioArg
{
	public string path;
	public bool loading = false;
	public AudioClip clip;
	public bool loop = false;
	public float delay = 0;
	public float gap = 0;
	public float volume = 1;
}

/// <summary>
/// Serializable pairing of a clip with a gap value and a volume, which defaults to full.
/// </summary>
[Serializable]
public class AudioGapArg
{
	public AudioClip clip;
	public float gap;
	public float volume = 1;
}
#endregion

/// <summary>
/// One object per gender and language pair, kept in a static dictionary keyed by a packed integer.
/// </summary>
public class AudioProperty
{
	/// <summary>
	/// Registers itself on creation; Dictionary.Add throws on a repeated key, which is why From
	/// looks the pair up before constructing.
	/// </summary>
	private AudioProperty(Gender gender, Language language)
	{
		this.gender = gender;
		this.language = language;
		Properties.Add(Key, this);
	}

	public Gender gender { get; private set; }

	public Language language { get; private set; }

	/// <summary>
	/// Packs the current gender and language into one dictionary key through GetKey.
	/// </summary>
	private int Key { get { return GetKey((int)gender, (int)language); } }

	public static AudioProperty From(int gender, int language)
	{
		AudioProperty arg;
		// Creates and registers a new object only when the pair is not cached yet, so repeated
		// calls with the same pair get the same object.
		if (!Properties.TryGetValue(GetKey(gender, language), out arg)) arg = new AudioProperty((Gender)gender, (Language)language);
		return arg;
	}

	private static int GetKey(int gender, int language)
	{
		// The language goes into the upper 16 bits and the gender into the lower bits; for example
		// gender 1 and language 2 give 1 + 131072 = 131073. Keys stay distinct only while the
		// gender value fits in 0 to 65535.
		return gender + (language << 16);
	}

	/// <summary>
	/// Static initializers run in text order, so this dictionary must stay above the four instances
	/// below; their constructors add to it and would hit a null dictionary if it came later.
	/// </summary>
	static readonly Dictionary<int, AudioProperty> Properties = new Dictionary<int, AudioProperty>();
	public static readonly AudioProperty F_En = new AudioProperty(Gender.Female, Language.English);
	public static readonly AudioProperty F_Ch = new AudioProperty(Gender.Female, Language.Chinese);
	public static readonly AudioProperty M_En = new AudioProperty(Gender.Male, Language.English);
	public static readonly AudioProperty M_Ch = new AudioProperty(Gender.Male, Language.Chinese);
}

public class AudioStyle
{
	#region Language
	/// <summary>
	/// Path prefixes, each pairing a folder with the start of a file name for one language and
	/// gender combination.
	/// </summary>
	public const string Chs_Female = "C_F/F_Chs_";
	public const string Chs_Male = "C_M/M_Chs_";
	public const string En_Female = "E_F/F_En_";
	public const string En_Male = "E_M/M_En_";
	#endregion
}

#region Events
public class SystemAudio
{
	/// <summary>
	/// Folder path for this group's voice clips.
	/// </summary>
	public const string Group = "Sound/Voice/System/";
	public const string KillCount_Kill = "KillCount_Kill";
	public const string KillCount_FB = "KillCount_FB";
	public const string KillCount_Final = "KillCount_Final";
	public const string Round_Start = "Round_Start";
	public const string Round_Draw = "Round_Draw";
	public const string Win_Alliance = "Win_Alliance";
	public const string Win_Rebels = "Win_Rebels";
	public const string Battle_Win = "Battle_End";
	public const string Battle_End = "Battle_End";

	public const string Bomb_Defuse = "Bomb_Defuse";
	public const string Bomb_Drop = "Bomb_Drop";
	public const string Bomb_Pick = "Bomb_Pick";
	public const string Bomb_Plant = "Bomb_Plant";
	public const string Shutdown = "Shutdown";
	public const string Stronghold_Occupy = "Stronghold_Occupy";
	/// <summary>
	/// Public and filled on first read of Events; if it is assigned from outside first, Events
	/// returns that list without filling it.
	/// </summary>
	public static List<string> events;

	public static List<string> Events
	{
		get
		{
			if (events == null)
			{
				events = new List<string>();
				events.Add(KillCount_FB);
				events.Add(KillCount_Final);
				// Appends the kill counts 2 through 8 as suffixes, giving KillCount_Kill2 to
				// KillCount_Kill8; the finished list has 13 names.
				for (int i = 2; i <= 8; i++)
					events.Add(KillCount_Kill + i);
				events.Add(Round_Start);
				events.Add(Round_Draw);
				events.Add(Win_Alliance);
				events.Add(Win_Rebels);
			}
			return events;
		}
	}
}

public class TalkAudio
{
	public const string Group = "Sound/Voice/Talk/";

	public static List<string> events;

	/// <summary>
	/// Returns an empty list; nothing in this class fills it.
	/// </summary>
	public static List<string> Events
	{
		get
		{
			if (events == null)
			{
				events = new List<string>();
			}
			return events;
		}
	}
}

public class ExtraAudio
{
	public const string Group = "Sound/Voice/Extra/";
	public const string Breathing = "Breathing_";
	public const string Dying = "Dying_";
	public const string Shotted = "Shotted_";
	public const string Reload = "Reload";
	public const string Grenade = "Grenade";

	public static List<string> events;
	public static List<string> Events
	{
		get
		{
			if (events == null)
			{
				events = new List<string>();
				// Numbered variants: Breathing_1 and 2, Dying_1 to 3 and Shotted_1 and 2, followed
				// by Reload and Grenade, nine names in all.
				for (int i = 1; i <= 2; i++) events.Add(Breathing + i);
				for (int i = 1; i <= 3; i++) events.Add(Dying + i);
				for (int i = 1; i <= 2; i++) events.Add(Shotted + i);
				events.Add(Reload);
				events.Add(Grenade);
			}
			return events;
		}
	}
}
#endregion

public class EffectAudio
{
	/// <summary>
	/// Shared volume and a flag fixed to false, read alongside the sound paths and ids below.
	/// </summary>
	public const float Volume = 0.5f;
	public const bool d3 = false;
	public const string Kill = "Sound/Effect/Kill";
	public const string Dart = "Sound/Effect/Target_Disappear";
	public const string Pick = "Sound/Effect/Pick_Item";

	public const string Win = "Sound/Effect/Game_Start";
	public const string Over = "Sound/Effect/Game_Over";
	/// <summary>
	/// Several ids repeat: 41 is shared by MedalGain, PointAdded and EquipCollect, 42 by LevelUp
	/// and EquipRefit, and 55 by Reform_Devour and Hide_Star, so an id value alone does not tell
	/// these apart.
	/// </summary>
	public const int MedalGain = 41;

	public const int LevelUp = 42;
	public const int RouletteCell = 43;
	public const int RouletteGeneral = 44;
	public const int RouletteExcited = 45;
	public const int SlotFreeze = 46;
	public const int SlotGroup2 = 47;
	public const int SlotGroup3 = 48;
	public const int SlotGroup4 = 49;
	public const int SlotAlone = 50;

	public const int PointAdded = 41;
	public const int EquipCollect = 41;
	public const int EquipRefit = 42;
	public const int BioStart = 1110;
	public const int Infection = 10023;
	public const int NoProtection = 10019;

	public const int HumanPickUp = 10027;
	public const int HumanLevelUp = 10028;
	public const int HumanWin = 10029;
	public const int ZombiePickUp = 10030;
	public const int ZombieLevelUp = 10031;
	public const int ZombieWin = 10032;
	public const int HeroAppear = 10033;

	public const int Gacha_Prize = 51;
	public const int Reform_Advanced = 52;
	public const int Reform_Cover_1 = 53;
	public const int Reform_Devour = 55;
	public const int Gacha_Gain = 57;
	public const int Gacha_Gun = 58;
	public const int Gacha_Actor = 59;
	public const int Gacha_Begin_01 = 61;

	public const int PVE_Disappear = 1024;
	public const int PVE_Appear = 1025;
	public const int PVE_Warning = 1201;
	public const int PVE_RoundStart = 1202;
	public const int PVE_RoundClear = 1203;
	public const int PVE_First_WAVE = 1204;
	public const int PVE_DIE_MATE = 1205;
	public const int PVE_DIE_SELF = 1206;
	public const int PVE_Grade = 115;
	public const int PVE_KillBoss = 116;
	public const int PVE_HeadShot = 117;
	public const int PVE_FlopCard = 118;
	public const int Armor_Broken = 1055;
	public const int Transfom_Again = 119;

	public const int Buy_Success = 124;
	public const int NoMoney = 125;
	public const int Tiger_Stop = 126;
	public const int Tiger_Turning = 127;
	public const int Hide_Taunt = 130;
	public const int Hide_Combo = 135;
	public const int Hide_Crazy = 137;
	public const int SeekerWin = 139;
	public const int HiderWin = 140;
	public const int Hide_Praise = 132;
	public const int Hide_Star = 55;
	public const int Hide_Start = 136;
	public const int Cup_Fail = 144;
	public const int Cup_Team = 145;
	public const int Cup_VS = 146;
	public const int Cup_CC = 147;
	public const int Cup_CC_Title = 148;
	public const int Cup_EC = 149;
	public const int Cup_Start = 150;
}

public class HitAudio
{
	/// <summary>
	/// Volume for positioned hit sounds, followed by numeric ids for head and body hits.
	/// </summary>
	public const float Volume3D = 0.85f;
	public const int Blood_Head_F = 103;
	public const int Blood_Head_M = 104;
	public const int Blood_Body_F = 105;
	public const int Blood_Body_M = 107;
	public const int Bump_Body = 108;
	public const int Bump_Head = 106;
}
