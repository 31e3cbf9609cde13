/*
 * Holds the game's shared assets and settings in one object. The constructor stores a
 * ContentManager and creates the enemy projectile and explosion sets. LoadContent must run next:
 * it sets the difficulty to 1 and loads the textures, songs and sound effects named by the path
 * constants into public fields. It also builds a blue player bullet texture from the loaded bullet
 * texture. UnloadContent releases all of it. Rand and HighScoreList are static, so every instance
 * shares them, while every asset field stays null until LoadContent assigns it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace MetalRain
{
    /// <summary>
    /// One instance carries the loaded assets for the game. Every field is public and writable, so
    /// any holder of the instance can replace an asset or a setting. Any asset field read before
    /// LoadContent returns null.
    /// </summary>
    public class Globals
    {
        // constants for resource paths
        private const string BACKGOUND_TEXTURE_1 = @"Resources\Textures\BackgroundLevel1";
        /// <summary>
        /// These asset names are relative to the content manager's root directory and have no file
        /// extension, as ContentManager.Load expects. If an asset is renamed or moved, its constant
        /// must change too, or Load throws when LoadContent reaches it.
        /// </summary>
        private const string BACKGOUND_TEXTURE_2 = @"Resources\Textures\BackgroundLevel2";
        private const string BACKGOUND_TEXTURE_3 = @"Resources\Textures\BackgroundLevel3";
        private const string BACKGOUND_TEXTURE_4 = @"Resources\Textures\BackgroundLevel4";
        private const string BACKGOUND_TEXTURE_5 = @"Resources\Textures\BackgroundLevel5";
        private const string CHARGEUP = @"Resources\Audio\chargingup";
        private const string ASTEROID = @"Resources\Textures\asteroid";
        
        private const string LASERFIRESTRUCTURE = @"Resources\Textures\laserfirestructure";

        //PowUp
        private const string POWER_UP_TEXTURE = @"Resources\Textures\powerUp";
        private const string POWER_UP_HITBOX = @"Resources\Textures\powerUpHitbox";
        private const string POWER_UP_SOUND = @"Resources\Audio\powerUp";
  
        //Player
        private const string PLAYER_TEXTURE = @"Resources\Textures\hero";
        private const string PLAYER_HITBOX = @"Resources\Textures\heroHitbox";
        private const string PLAYER_FIRE_BULLET_SOUND = @"Resources\Audio\playerFireBullet";

        //Boss
        private const string BOSS1_TEXTURE = @"Resources\Textures\boss1";
        private const string BOSS2_TEXTURE = @"Resources\Textures\boss2";
        private const string BOSS3_TEXTURE = @"Resources\Textures\boss3";
        private const string BOSS4_TEXTURE = @"Resources\Textures\boss4";
        private const string ENDBOSS_TEXTURE = @"Resources\Textures\endBoss";
        private const string BOSS_HITBOX = @"Resources\Textures\bossHitbox";
        private const string ENDBOSS_HITBOX = @"Resources\Textures\EndBossHitbox";
       
        //Background Music
        private const string LEVEL_1_BACKGROUND_MUSIC = @"Resources\Audio\Level 1 Music";
        private const string LEVEL_2_BACKGROUND_MUSIC = @"Resources\Audio\Level 2 Music";
        private const string LEVEL_3_BACKGROUND_MUSIC = @"Resources\Audio\Level 3 Music";
        private const string LEVEL_4_BACKGROUND_MUSIC = @"Resources\Audio\Level 4 Music";
        private const string LEVEL_5_BACKGROUND_MUSIC = @"Resources\Audio\Level 5 Music";
        private const string BOSS_BACKGROUND_MUSIC = @"Resources\Audio\Boss Level 3";
        private const string FINAL_BOSS_BACKGROUND_MUSIC = @"Resources\Audio\Final Boss";
        private const string GAME_OVER_MUSIC = @"Resources\Audio\SampleArtist-GameOver";
        private const string LEVEL_CLEAR_MUSIC = @"Resources\Audio\levelclear";

        //Weapons
        private const string BOSS_FIRE_BULLET_SOUND = @"Resources\Audio\bossFireBullet";
       
        private const string BULLET_TEXTURE = @"Resources\Textures\bullet";
        private const string PLAYER_MISSILE_TEXTURE = @"Resources\Textures\playermissile";
        private const string ENEMY_MISSILE_TEXTURE = @"Resources\Textures\enemymissile";
        private const string MISSILE_HITBOX = @"Resources\Textures\missilehitbox";

        /// <summary>
        /// The play area size in pixels, 960 wide by 720 tall. BossStartPos and BossLeftStartPos
        /// below are built from these values, so changing them moves those spawn points too.
        /// </summary>
        public const float SCREEN_HEIGHT = 720;
        public const float SCREEN_WIDTH = 960;
        
        private const string CAPTURE_BALL = @"Resources\Textures\captureball";
        private const string HERO_UPGRADE = @"Resources\Textures\heroupgrade";

		private const string WINGER_TEXTURE = @"Resources\Textures\winger";
        private const string BLASTER_TEXTURE = @"Resources\Textures\blaster";
        private const string BLASTER2_TEXTURE = @"Resources\Textures\blasteraqua";
        private const string BLASTER3_TEXTURE = @"Resources\Textures\blastergold";
        private const string BLASTER4_TEXTURE = @"Resources\Textures\blastergreen";
        private const string BLASTER5_TEXTURE = @"Resources\Textures\blasterpurple";
        private const string BLASTER6_TEXTURE = @"Resources\Textures\blasterred";
        private const string DESTROYER_TEXTURE = @"Resources\Textures\destroyer";
        private const string EXECUTOR_TEXTURE = @"Resources\Textures\executor";
        private const string EXECUTOR2_TEXTURE = @"Resources\Textures\executoraqua";
        private const string EXECUTOR3_TEXTURE = @"Resources\Textures\executorgold";
        private const string EXECUTOR4_TEXTURE = @"Resources\Textures\executorgreen";
        private const string EXECUTOR5_TEXTURE = @"Resources\Textures\executorpurple";
        private const string EXECUTOR6_TEXTURE = @"Resources\Textures\executorred";
        private const string DOMINATOR_TEXTURE = @"Resources\Textures\dominator";
        private const string DOMINATOR2_TEXTURE = @"Resources\Textures\dominatoraqua";
        private const string DOMINATOR3_TEXTURE = @"Resources\Textures\dominatorgold";
        private const string DOMINATOR4_TEXTURE = @"Resources\Textures\dominatorgreen";
        private const string DOMINATOR5_TEXTURE = @"Resources\Textures\dominatorpurple";
        private const string DOMINATOR6_TEXTURE = @"Resources\Textures\dominatorred";
        private const string PREDATOR_TEXTURE = @"Resources\Textures\predator";

        private const string WINGER_HITBOX = @"Resources\Textures\wingerhitbox";
        private const string BLASTER_HITBOX = @"Resources\Textures\blasterhitbox";
        private const string DESTROYER_HITBOX = @"Resources\Textures\destroyerhitbox";
        private const string EXECUTOR_HITBOX = @"Resources\Textures\executorhitbox";
        private const string DOMINATOR_HITBOX = @"Resources\Textures\dominatorhitbox";
        private const string PREDATOR_HITBOX = @"Resources\Textures\predatorhitbox";

		private const string ASTEROID_TEXTURE = @"Resources\Textures\singleAsteroid";
		private const string ENEMY_FIRE_BULLET_SOUND = @"Resources\Audio\enemyFireBullet";
		private const string SMALL_LASER_TEXTURE = @"Resources\Textures\laserBeamSmall";
        private const string MEDIUM_LASER_TEXTURE = @"Resources\Textures\laserBeamMedium";
        private const string LARGE_LASER_TEXTURE = @"Resources\Textures\laserBeamLarge";
        private const string SMALL_LASER_SOUNDEFFECT = @"Resources\Audio\Laser Small";
        private const string MEDIUM_LASER_SOUNDEFFECT = @"Resources\Audio\Laser Medium";
        private const string LARGE_LASER_SOUNDEFFECT = @"Resources\Audio\Laser Large";

		// Texures
		public const string EXPLOSION_TEXTURE = @"Resources\Textures\Explosions";

		// Sound Effects
		public const string EXPLOSION_SOUNDEFFECT = @"Resources\Audio\Explosion";

		// Managers
		readonly ContentManager _content;

		// Textures
		public Texture2D ExplosionTexture;

		// Sound Effects
		public SoundEffect ExplosionSoundEffect;
        public Texture2D Background1;
        public Texture2D Background2;
        public Texture2D Background3;
        public Texture2D Background4;
        public Texture2D Background5;
        /// <summary>
        /// Asteroid and AsteroidTexture further down load from two different asset names, so they
        /// are separate textures and not two names for one.
        /// </summary>
        public Texture2D Asteroid;
        public Song LevelMusic1;
        public Song LevelMusic2;
        public Song LevelMusic3;
        public Song LevelMusic4;
        public Song LevelMusic5;
        public Song BossMusic;
        public Song FinalBossMusic;
        public Song GameOverMusic;
        public Song LevelClearMusic;

        //powUp
        public Texture2D PowerUpTexture;
        public Texture2D PowerUpHitBox;
        public SoundEffect PowerUpSound;

        //Player
        public Texture2D PlayerTexture;
        public Texture2D PlayerHitbox;
        public SoundEffect PlayerFireBullet;
        public Texture2D CaptureBall;
        public Texture2D HeroUpgrade;

        //Boss
        public Texture2D Boss1Texture;
        public Texture2D Boss2Texture;
        public Texture2D Boss3Texture;
        public Texture2D Boss4Texture;
        public Texture2D EndBossTexture;
        public Texture2D BossHitBox;
        public Texture2D EndBossHitBox;
        public SoundEffect BossFireBullet;
        public Texture2D LaserFireStructure;
              
        public Texture2D EnemyMissileTexture;

        /// <summary>
        /// Loaded from the single bullet asset. LoadContent builds PlayerBulletTexture as a
        /// recoloured copy of it, so both always have the same width and height.
        /// </summary>
        public Texture2D EnemyBulletTexture;
        public Texture2D MissileHitbox;
        
        public Texture2D PlayerBulletTexture;
        public Texture2D PlayerMissileTexture;
        public Texture2D WingerTexture;
        public Texture2D BlasterTexture;
        public Texture2D Blaster2Texture;
        public Texture2D Blaster3Texture;
        public Texture2D Blaster4Texture;
        public Texture2D Blaster5Texture;
        public Texture2D Blaster6Texture;
        public Texture2D DestroyerTexture;
        public Texture2D ExecutorTexture;
        public Texture2D Executor2Texture;
        public Texture2D Executor3Texture;
        public Texture2D Executor4Texture;
        public Texture2D Executor5Texture;
        public Texture2D Executor6Texture;
        public Texture2D DominatorTexture;
        public Texture2D Dominator2Texture;
        public Texture2D Dominator3Texture;
        public Texture2D Dominator4Texture;
        public Texture2D Dominator5Texture;
        public Texture2D Dominator6Texture;
        public Texture2D PredatorTexture;

        public Texture2D WingerHitbox;
        public Texture2D BlasterHitbox;
        public Texture2D DestroyerHitbox;
        public Texture2D ExecutorHitbox;
        public Texture2D DominatorHitbox;
        public Texture2D PredatorHitbox;

        public Texture2D SmallLaserBeam;
        public Texture2D MediumLaserBeam;
        public Texture2D LargeLaserBeam;
        public SoundEffect SmallLaserBeamSoundEffect;
        public SoundEffect MediumLaserBeamSoundEffect;
        public SoundEffect LargeLaserBeamSoundEffect;
        public SoundEffect LaserCharging;
        
        public Texture2D AsteroidTexture;

		public SoundEffect EnemyFireBullet;

		// General game settings. Set to defaults.
		public static Random Rand = new Random(System.DateTime.Now.Subtract(DateTime.MinValue).Milliseconds);
        /// <summary>
        /// Holds 0 after construction and is set to 1.0 at the start of LoadContent, so each call
        /// to LoadContent resets any change made to it in between.
        /// </summary>
        public float DifficultyMultipier;
        public Projectiles.ProjectileSet EnemyProjectiles;
        public Projectiles.ProjectileSet PlayerProjectiles;
        /// <summary>
        /// Static like Rand, so one high-score list outlives any single Globals instance and is
        /// shared by all of them.
        /// </summary>
        public static Resources.HighScores HighScoreList = new Resources.HighScores();
		public Explosions.ExplosionSet Explosions;

		public bool PlayAudio;
        /// <summary>
        /// Boss spawn points 96 pixels past either side edge at half height: (960 + 96, 720 / 2) =
        /// (1056, 360) on the right and (-96, 360) on the left, both outside the 0 to 960 visible
        /// width.
        /// </summary>
        public Vector2 BossStartPos = new Vector2(SCREEN_WIDTH + 96, SCREEN_HEIGHT / 2);
        public Vector2 BossLeftStartPos = new Vector2(-96, SCREEN_HEIGHT / 2);

    public Rectangle WorldBound;

		/// <summary>
		/// Sets up only the state that needs no assets: the content manager, a new enemy projectile
		/// set, a new explosion set, and audio turned on. Nothing is loaded here, so LoadContent
		/// must be called before any texture, song or sound field is used.
		/// </summary>
		public Globals(ContentManager contentManager)
		{
			// Kept so that LoadContent can load through this manager and UnloadContent can release
			// through it; both rely on it being the same instance.
			_content = contentManager;
			EnemyProjectiles = new Projectiles.ProjectileSet();
			Explosions = new Explosions.ExplosionSet();
			PlayAudio = true;
		}

		/// <summary>
		/// Each Load goes through the stored content manager, which caches assets by name, so
		/// loading one name again returns the same object. If an asset is missing, Load throws and
		/// the fields assigned after it keep their previous values.
		/// </summary>
		public void LoadContent()
		{
			// Set Difficulty initially
			DifficultyMultipier = 1.0f;

			// Load Texures
			ExplosionTexture = _content.Load<Texture2D>(EXPLOSION_TEXTURE);

			// Load Sound Effects
			ExplosionSoundEffect = _content.Load<SoundEffect>(EXPLOSION_SOUNDEFFECT);

	        Background1 = _content.Load<Texture2D>(BACKGOUND_TEXTURE_1);

	        Background2 = _content.Load<Texture2D>(BACKGOUND_TEXTURE_2);

	        Background3 = _content.Load<Texture2D>(BACKGOUND_TEXTURE_3);

	        Background4 = _content.Load<Texture2D>(BACKGOUND_TEXTURE_4);

	        Background5 = _content.Load<Texture2D>(BACKGOUND_TEXTURE_5);

	        Asteroid = _content.Load<Texture2D>(ASTEROID);

	        LevelMusic1 = _content.Load<Song>(LEVEL_1_BACKGROUND_MUSIC);

	        LevelMusic2 = _content.Load<Song>(LEVEL_2_BACKGROUND_MUSIC);

	        LevelMusic3 = _content.Load<Song>(LEVEL_3_BACKGROUND_MUSIC);

	        LevelMusic4 = _content.Load<Song>(LEVEL_4_BACKGROUND_MUSIC);

	        LevelMusic5 = _content.Load<Song>(LEVEL_5_BACKGROUND_MUSIC);

	        BossMusic = _content.Load<Song>(BOSS_BACKGROUND_MUSIC);

	        FinalBossMusic = _content.Load<Song>(FINAL_BOSS_BACKGROUND_MUSIC);

	        GameOverMusic = _content.Load<Song>(GAME_OVER_MUSIC);

	        LevelClearMusic = _content.Load<Song>(LEVEL_CLEAR_MUSIC);

	        CaptureBall = _content.Load<Texture2D>(CAPTURE_BALL);

	        HeroUpgrade = _content.Load<Texture2D>(HERO_UPGRADE);

	        PowerUpTexture = _content.Load<Texture2D>(POWER_UP_TEXTURE);

	        PowerUpHitBox = _content.Load<Texture2D>(POWER_UP_HITBOX);
	        
	        PowerUpSound = _content.Load<SoundEffect>(POWER_UP_SOUND);

	        PlayerTexture = _content.Load<Texture2D>(PLAYER_TEXTURE);
	        PlayerHitbox = _content.Load<Texture2D>(PLAYER_HITBOX);
	        PlayerFireBullet = _content.Load<SoundEffect>(PLAYER_FIRE_BULLET_SOUND);

			SmallLaserBeam = _content.Load<Texture2D>(SMALL_LASER_TEXTURE);
            MediumLaserBeam = _content.Load<Texture2D>(MEDIUM_LASER_TEXTURE);
            LargeLaserBeam = _content.Load<Texture2D>(LARGE_LASER_TEXTURE);
            SmallLaserBeamSoundEffect = _content.Load<SoundEffect>(SMALL_LASER_SOUNDEFFECT);
            MediumLaserBeamSoundEffect = _content.Load<SoundEffect>(MEDIUM_LASER_SOUNDEFFECT);
            LargeLaserBeamSoundEffect = _content.Load<SoundEffect>(LARGE_LASER_SOUNDEFFECT);
            LaserCharging = _content.Load<SoundEffect>(CHARGEUP);
            LaserFireStructure = _content.Load<Texture2D>(LASERFIRESTRUCTURE);

	        Boss1Texture = _content.Load<Texture2D>(BOSS1_TEXTURE);
	        Boss2Texture = _content.Load<Texture2D>(BOSS2_TEXTURE);
	        Boss3Texture = _content.Load<Texture2D>(BOSS3_TEXTURE);
	        Boss4Texture = _content.Load<Texture2D>(BOSS4_TEXTURE);
	        EndBossTexture = _content.Load<Texture2D>(ENDBOSS_TEXTURE);
	        BossHitBox = _content.Load<Texture2D>(BOSS_HITBOX);
	        EndBossHitBox = _content.Load<Texture2D>(ENDBOSS_HITBOX);
	        BossFireBullet = _content.Load<SoundEffect>(BOSS_FIRE_BULLET_SOUND);

			WingerTexture = _content.Load<Texture2D>(WINGER_TEXTURE); //Retrieves the Winger Texture from its path
			WingerHitbox = _content.Load<Texture2D>(WINGER_HITBOX);
            // Blaster, Executor and Dominator each load six texture variants but a single hitbox,
            // so all six variants of a type share that hitbox texture.
            BlasterTexture = _content.Load<Texture2D>(BLASTER_TEXTURE);
            Blaster2Texture = _content.Load<Texture2D>(BLASTER2_TEXTURE);
            Blaster3Texture = _content.Load<Texture2D>(BLASTER3_TEXTURE);
            Blaster4Texture = _content.Load<Texture2D>(BLASTER4_TEXTURE);
            Blaster5Texture = _content.Load<Texture2D>(BLASTER5_TEXTURE);
            Blaster6Texture = _content.Load<Texture2D>(BLASTER6_TEXTURE);
            BlasterHitbox = _content.Load<Texture2D>(BLASTER_HITBOX);
            DestroyerTexture = _content.Load<Texture2D>(DESTROYER_TEXTURE);
            DestroyerHitbox = _content.Load<Texture2D>(DESTROYER_HITBOX);
            ExecutorTexture = _content.Load<Texture2D>(EXECUTOR_TEXTURE);
            Executor2Texture = _content.Load<Texture2D>(EXECUTOR2_TEXTURE);
            Executor3Texture = _content.Load<Texture2D>(EXECUTOR3_TEXTURE);
            Executor4Texture = _content.Load<Texture2D>(EXECUTOR4_TEXTURE);
            Executor5Texture = _content.Load<Texture2D>(EXECUTOR5_TEXTURE);
            Executor6Texture = _content.Load<Texture2D>(EXECUTOR6_TEXTURE);
            ExecutorHitbox = _content.Load<Texture2D>(EXECUTOR_HITBOX);
            DominatorTexture = _content.Load<Texture2D>(DOMINATOR_TEXTURE);
            Dominator2Texture = _content.Load<Texture2D>(DOMINATOR2_TEXTURE);
            Dominator3Texture = _content.Load<Texture2D>(DOMINATOR3_TEXTURE);
            Dominator4Texture = _content.Load<Texture2D>(DOMINATOR4_TEXTURE);
            Dominator5Texture = _content.Load<Texture2D>(DOMINATOR5_TEXTURE);
            Dominator6Texture = _content.Load<Texture2D>(DOMINATOR6_TEXTURE);
            DominatorHitbox = _content.Load<Texture2D>(DOMINATOR_HITBOX);
            PredatorTexture = _content.Load<Texture2D>(PREDATOR_TEXTURE);
            PredatorHitbox = _content.Load<Texture2D>(PREDATOR_HITBOX);
	        AsteroidTexture = _content.Load<Texture2D>(ASTEROID_TEXTURE);

	        EnemyMissileTexture = _content.Load<Texture2D>(ENEMY_MISSILE_TEXTURE);
	        PlayerMissileTexture = _content.Load<Texture2D>(PLAYER_MISSILE_TEXTURE);
	        MissileHitbox = _content.Load<Texture2D>(MISSILE_HITBOX);

			EnemyFireBullet = _content.Load<SoundEffect>(ENEMY_FIRE_BULLET_SOUND);
			// Must be loaded before the recolouring below, which takes this texture's graphics
			// device, width and height and reads its pixels.
			EnemyBulletTexture = _content.Load<Texture2D>(BULLET_TEXTURE);

			//create second player bullet texture that is a different color
			PlayerBulletTexture = new Texture2D(EnemyBulletTexture.GraphicsDevice, EnemyBulletTexture.Width, EnemyBulletTexture.Height);

			// traverse bullet texture to make player and boss bullets different colors
			Color[] playerColorData = new Color[PlayerBulletTexture.Width*PlayerBulletTexture.Height];
			// Copies every pixel of the source bullet into the array, which is sized Width times
			// Height to hold each pixel exactly once, stored row after row.
			this.EnemyBulletTexture.GetData(playerColorData);

			// Visits each pixel once; the column-outer order has no effect, because each pixel is
			// rewritten without looking at any other.
			for (int x = 0; x < PlayerBulletTexture.Width; x++)
				for (int y = 0; y < PlayerBulletTexture.Height; y++)
				{
					// Row-major index: pixel (x, y) is at x + y * Width. In a texture 16 pixels
					// wide, (3, 2) is entry 3 + 2 * 16 = 35.
					Color pixel = playerColorData[x + y * PlayerBulletTexture.Width];
					// Takes red, green and blue from Color.Blue and keeps the source pixel's
					// alpha, so the bullet's outline and transparency carry over while its colour
					// becomes blue.
					Color newPixel = new Color(Color.Blue, pixel.A);
					playerColorData[x + y * PlayerBulletTexture.Width] = newPixel;
				}
			// Created here, not through the content manager, so UnloadContent disposes this
			// texture itself.
			PlayerBulletTexture.SetData(playerColorData);
		}

	    /// <summary>
	    /// Unload releases every asset loaded through _content, and the player bullet texture made
	    /// from one, so all the fields above point to disposed objects after this call.
	    /// </summary>
	    public void UnloadContent()
	    {
			_content.Unload();
			// Runs after Unload and needs LoadContent to have run first; otherwise
			// PlayerBulletTexture is null and this call throws.
			PlayerBulletTexture.Dispose();
		}
	}
}
