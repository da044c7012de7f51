namespace JaltaTro {
	using System;
	
	
	/// <summary>
	/// Global tuning values for the whole game; all fields are static and public, and most are not
	/// readonly, so any code may change them at run time.
	/// </summary>
	public class Constants {					// some constants not precisely defined

		public Constants() {
		}


		public static bool						IS_IN_TEST_MODE				= false;

		public static byte						VERSION_NUMBER				= 27;
		public static byte						SKIN_VERSION_NUMBER			= 2;

		public static bool						SHOW_INTRO					= true;
		public static int						LOGO_SHOW_TIME				= 1200;

		public static bool						MENU_SHOCKS					= false;

		public static GAPIcolor[]				TEAM_COLORS					= new GAPIcolor[]{	GAPIcolor.Blue,
																															GAPIcolor.Red,
																															GAPIcolor.Yellow,
																															GAPIcolor.Green };
		public static GAPIcolor[]				TEAM_COLORS_DYM				= new GAPIcolor[]{	GAPIcolor.DynBlue,
																															GAPIcolor.DynRed,
																															GAPIcolor.DynYellow,
																															GAPIcolor.DynGreen };
		public static GAPIcolor[]				ATTACK_TYPE_COLORS			= new GAPIcolor[]{	GAPIcolor.GrayRed,
																															GAPIcolor.GrayYellow,
																															GAPIcolor.GrayGreen,
																															GAPIcolor.GrayBlue };
		/// <summary>
		/// Tell whether the pixel format of loaded skin graphics and of the display uses 5-5-5 bits
		/// rather than the other 16-bit layout.
		/// </summary>
		public static bool						LOADED_CODING_IS_555		= false;						// will chg after loading .skn
		public static bool						LOCAL_CODING_IS_555			= false;						// will chg with graphical mode
		/// <summary>
		/// 16-bit colour values kept as raw ushort numbers.
		/// </summary>
		public static ushort					TRANSP_COLOR				= 63519;

		public static ushort					TRANSP_THRESHOLD			= 230;
		public static ushort					COLOR_SemiTransAdd			= 15855;

		public static ushort					COLOR_EdgeUnseenTransAdd	= 7399;

		/// <summary>
		/// Index into the three DIFFICULTY_ arrays below, so it has to stay within 0 to 2.
		/// </summary>
		public static byte						DIFFICULTY_LEVEL			= 1;											// 0 = easy, 2 = advanced; normal = 1
		/// <summary>
		/// Added to enemy and ally levels per difficulty; easy gives enemies -2 and allies +2.
		/// </summary>
		public static sbyte[]					DIFFICULTY_ENEMY_LEVEL_DELTAS	= new sbyte[] { -2, 0, 1 };
		public static sbyte[]					DIFFICULTY_ALLY_LEVEL_DELTAS	= new sbyte[] { 2, 0, -1 };
		public static short[]					DIFFICULTY_QUICKSAVE_AMOUNTS	= new short[] { 1000, 20, 4 };
		public static bool						AUTO_QUIT_SAVE				= true;

		public static float						BACKSTAB_FACTOR				= 5.0f;											// hardcoded bad..!!
		public static float						SIDEATTACK_FACTOR			= 2.5f;
		public static float						CRITICAL_HIT_DAMAGE_FACTOR	= 1.2f;
		public static float						CRITICAL_HIT_ARMOR_FACTOR	= 0.0f;
		/// <summary>
		/// Both arrays have five entries and are used as matching pairs.
		/// </summary>
		public static float[]					RESISTENCY_ARMOR_FACTORS		= new float[] { 0.0f, 0.5f, 1.0f, 1.5f, 30.0f };	// taken when target resistency is higher
		public static float[]					RESISTENCY_EFFECT_FACTORS	= new float[] { 2.0f, 1.5f, 1.0f, 0.5f, 0.0f };		// taken when target resistency is higher

		/// <summary>
		/// Gain factors per level, for example a value of 100 becomes 107 after one level at 1.07.
		/// </summary>
		public static float						GENERAL_LEVEL_GAIN			= 1.07f;										// single value boosted with hero gain
		public static float						AP_LEVEL_GAIN				= 1.01f;										// single value boosted with hero gain
		public static float						SP_LEVEL_GAIN				= 1.02f;										// single value boosted with hero gain
		public static float						SEE_RANGE_LEVEL_GAIN		= 1.01f;										// single value boosted with hero gain

		public static byte						HERO_TALENT_GENERAL_LEVELS	= 1;											// level gain of all General Stats is limited
		public static byte						HERO_TALENT_TALENT_LEVELS	= 1;

		/// <summary>
		/// Each virtue enhancement strengthens it by this fraction, 15 percent.
		/// </summary>
		public static float						ENHANCEMENT_GAIN			= 0.15f;										// hero item virtues strengthen gain factor

		public static ReachTree					reachTree					= new ReachTree();								// all path-stuff
		/// <summary>
		/// One shared Random instance, so all random values come from the same sequence.
		/// </summary>
		public static Random					randomizer					= new Random();									// all the random-stuff

		public static string					HERO_NAME					= "*Hero*";										// the default name tag

		/// <summary>
		/// 20 frames at 60 per second is about a third of a second.
		/// </summary>
		public static ushort					TOOL_TIP_FRAMES				= 20;											// no. of frames until tool tip text appears (60 per sec.)
		public static float						PANNING_SPEED_FACTOR		= 1.5f;											// speed of scroll when reachin screen borders

		public static bool						FLOAT_PAN					= true;											// pan steps are softened?
		public static byte						FLOAT_THRESHOLD				= 1;											// starts coming down when below the threshold
		public static float						FLOAT_START_GAIN			= 1.6f;											// beginning (subtracted) gain when topping the distance
		public static float						FLOAT_ATTENUATION			= 0.95f;										// the next step is reduced by this factor
		public static float						FLOAT_BOUNCE_ATTENUATION	= 0.8f;											// the opposite bounce is smoothed by this factor

		public static bool						PROMOTE_ADD_ASTERISK		= false;										// the asterisk looks not really good..

		public static short						ANIMATOR_SLEEP				= 40;											// slowing down the animation when running short on memory
		/// <summary>
		/// Five choices indexed alike to MOVEMENT_SPEEDS and PROJECTLE_SPEEDS; the single default
		/// values 40, 6 and 7 are the middle entry of each array.
		/// </summary>
		public static short[]					ANIMATOR_SLEEPS				= new short[] {	120,
																															80,
																															40,
																															20,
																															0	};

		public static ushort					ANIMATION_DELAY_TILE		= 3;												// no. of frames until new animation view for a tile type
		public static ushort					ANIMATION_DELAY_GRAPHIC_OBJECT	= 6;												// -- " -- for a map object type
		public static ushort					MOVEMENT_SPEED				= 6;												// no. of frames the hero checks to complete a tile moving
		public static ushort[]					MOVEMENT_SPEEDS				= new ushort[] {	1,
																															3,
																															6,
																															10,
																															15		};
																													
		public static ushort					PROJECTILE_SPEED			= 7;												// no. of frames the an arrow takes from here to there
		public static ushort[]					PROJECTLE_SPEEDS			= new ushort[] {	2,
																															4,
																															7,
																															11,
																															16		};
																													
		public static byte						DECO_LIVING_MOVE_PER_ROUND	= 1;												// no. of moves a decoration living may do in one map round
		public static short						DECO_LIVING_REST_DELAY		= 20;

		public static byte						RESULT_DISPLAY_ROUNDS		= 12;											// no. of compulsory rounds of result display
		public static bool						DRAW_TEAM_SHADOW			= true;											// emphasize the current team
																													
		public static byte						NEXT_CHARS_NUMBER			= 7;											// no. of children + parents allowed + own
																									
		public static ushort					LOGGER_BUFFER_SIZE			= 100;
		public static ushort					LOG_FRAME_ENTRIES			= 30;												// no. of log lines displayed at the combat mgr's bottom

		public static string[]					EFFECT_TYPE_NAMES			= new string[] { "blunt", "sharp", "elemental", "magic" };
																					
		public static byte						DISPLAYED_TILES_H			= 11;
		public static byte						DISPLAYED_TILES_V			= 11;
		public static byte						TILE_PIXELS_H				= 24;
		public static byte						TILE_PIXELS_V				= 24;
		public static byte						DETAIL_PIXELS_H				= 30;
		public static byte						DETAIL_PIXELS_V				= 30;

		public static int						FB_WIDTH					= 240;											// frame buffer of GAPIwrap
		public static int						FB_HEIGHT					= 320;
		public static int						OVERALL_SCREEN_WIDTH		= 240;
		public static int						OVERALL_SCREEN_HEIGHT		= 320;

		public static ushort					CAMP_BRIEF_WIDTH			= 200;											// pixel size of a campaign/map briefing text window
		public static ushort					MAP_BRIEF_WIDTH				= 200;

		public static string					CONSTANTS_FILE_NAME			= "config.cfg";
		public static string					AUTO_SAVE_FILE_NAME			= "quit_save.pos";
		public static string					MAP_FINISHED_SAVE_NAME		= "end";
		public static string					DIRECTORY_CAMPAIGN			= "campaigns";
		public static string					DIRECTORY_SAVES				= "saves";

		public static string					DEFAULT_SKIN				= "JaltaTro.ressources.defaultSkin.skn";

	}

}
