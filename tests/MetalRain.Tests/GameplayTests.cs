/*
 * Gameplay tests run on the fixture's game thread; most first call MetalRainGame.LoadContent so
 * the shared Global holds loaded assets and lists. They cover asset loading, the capture ball and
 * clone laser, clearing the boss wave on a level reset, an asteroid hit, the boss explosion's
 * frames and the movement of paths. Private state is reached through the fixture's Get and Set by
 * field name, so renaming such a field breaks a test only when it runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MetalRain.Enemies;
using MetalRain.Explosions;
using MetalRain.Levels;
using MetalRain.Paths;
using MetalRain.Projectiles;
using MetalRain.Waves;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace MetalRain.Tests
{
    [Collection("Game")]
    public class GameplayTests
    {
        readonly GameFixture _game;

        public GameplayTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void GlobalsLoadContentFindsEveryAsset()
        {
            _game.Run(() =>
            {
                var globals = new Globals(_game.Game.Content);
                globals.LoadContent();

                // Every public Texture2D, SoundEffect or Song field must be non-null after
                // LoadContent.
                var assets = typeof(Globals).GetFields().Where(f =>
                    f.FieldType == typeof(Texture2D) || f.FieldType == typeof(SoundEffect) || f.FieldType == typeof(Song));
                Assert.All(assets, f => Assert.NotNull(f.GetValue(globals)));
                // The winger's hitbox and texture must be separate objects.
                Assert.NotSame(globals.WingerTexture, globals.WingerHitbox);
            });
        }

        [Fact]
        public void ACaptureBallFillsAFreeCloneSlotAndTheCloneThenFiresTheLaser()
        {
            _game.Run(() =>
            {
                new MetalRainGame(_game.Game).LoadContent();
                var player = new Player(MetalRainGame.Global.PlayerHitbox, MetalRainGame.Global.PlayerTexture, new Vector2(200, 300));
                try
                {
                    // W is held for exactly one Update; one player projectile must result.
                    GameFixture.Hold(Keys.W);
                    player.Update();
                    GameFixture.Hold();
                    Assert.Equal(1, MetalRainGame.Global.PlayerProjectiles.Count);

                    // The ball meets an enemy in front of the ship and brings it back as a clone.
                    new Winger1(player.Center + player.FrontDirection * 60).Update();
                    player.Update();
                    Assert.NotNull(player.Clone1);

                    // Q with one clone: the clone is used up and the projectile count is still
                    // one.
                    GameFixture.Hold(Keys.Q);
                    player.Update();
                    Assert.Null(player.Clone1);
                    Assert.Equal(1, MetalRainGame.Global.PlayerProjectiles.Count);

                    // Two clones fire the wider beam from the same place ahead of the ship.
                    player.Upgrade(MetalRainGame.Global.WingerHitbox, MetalRainGame.Global.WingerTexture);
                    player.Upgrade(MetalRainGame.Global.WingerHitbox, MetalRainGame.Global.WingerTexture);
                    player.Update();
                    Assert.Null(player.Clone2);
                    var beams = GameFixture.Get<List<Projectile>>(MetalRainGame.Global.PlayerProjectiles, "_active");
                    Assert.True(Vector2.Distance(player.Center, beams.Last().Center) > 100);
                }
                finally
                {
                    // Releases all keys even on failure, since later tests share the same keyboard
                    // state.
                    GameFixture.Hold();
                }
            });
        }

        [Fact]
        public void ARetriedLevelHasNoBossWaveLeft()
        {
            _game.Run(() =>
            {
                new MetalRainGame(_game.Game).LoadContent();
                var player = new Player(MetalRainGame.Global.PlayerHitbox, MetalRainGame.Global.PlayerTexture, new Vector2(200, 300));
                var level = new Level1(player, 0, 1);

                // With no waves the boss fight starts after the level delay; its first extra wave
                // comes 500 updates into it.
                for (int i = 0; i < 710 && GameFixture.Get<Wave>(level, "_bossWave") == null; i++)
                    level.Update();
                Assert.NotNull(GameFixture.Get<Wave>(level, "_bossWave"));

                level.ResetLevel(player);
                Assert.Null(GameFixture.Get<Wave>(level, "_bossWave"));
            });
        }

        [Fact]
        public void AnAsteroidHitOnTheFrameTheLastWaveEndsCostsOneAsteroidAndTheTestWaveNeedsNoPlayer()
        {
            _game.Run(() =>
            {
                new MetalRainGame(_game.Game).LoadContent();
                var player = new Player(MetalRainGame.Global.PlayerHitbox, MetalRainGame.Global.PlayerTexture, new Vector2(200, 300));
                // One empty wave, gone on the first update, and ten asteroids.
                var level = new Level2(player, 1, 0);
                // No level delay, so the three updates below act at once.
                GameFixture.Set(level, "_levelDelay", 0);
                var asteroids = GameFixture.Get<List<Asteroid>>(level, "_asteroids");
                // The last asteroid is put on the player's center so it hits at once.
                asteroids.Last().Center = player.Center;

                for (int i = 0; i < 3; i++)
                    level.Update();
                // Ten asteroids less exactly one.
                Assert.Equal(9, asteroids.Count);

                var wave = new Wave();
                // A Wave made with no arguments fills to ten enemies on its first update without
                // any player.
                wave.Update();
                Assert.Equal(10, wave.enemies.Count);
            });
        }

        [Fact]
        public void ABossExplodesOnlyOnDeathAndTheExplosionShowsOnlyItsOwnFrames()
        {
            _game.Run(() =>
            {
                new MetalRainGame(_game.Game).LoadContent();
                var boss = new Boss(MetalRainGame.Global.BossStartPos);
                boss.Update();
                // A live boss's update leaves the explosion list empty.
                Assert.Equal(0, MetalRainGame.Global.Explosions.Count);

                boss.Health = 0;
                boss.Update();
                // Single fails unless exactly one active explosion has scale 4.
                Explosion explosion = GameFixture.Get<List<Explosion>>(MetalRainGame.Global.Explosions, "_active").Single(e => e.Scale == 4f);
                // SourceRectangle is non-public on AnimatedPrimitive, so it is read through
                // reflection.
                PropertyInfo source = typeof(AnimatedPrimitive).GetProperty("SourceRectangle", BindingFlags.NonPublic | BindingFlags.Instance);
                var bounds = MetalRainGame.Global.ExplosionTexture.Bounds;
                // Every frame's source rectangle must lie inside the explosion texture, and the
                // animation must end within 100 updates.
                for (int i = 0; i < 100 && explosion.ShouldDraw; i++)
                {
                    Assert.True(bounds.Contains(((Rectangle?)source.GetValue(explosion)).Value));
                    explosion.Update();
                }
                Assert.False(explosion.ShouldDraw);
            });
        }

        [Fact]
        public void PathsKeepTheirChaserOnItsCourse()
        {
            _game.Run(() =>
            {
                new MetalRainGame(_game.Game).LoadContent();
                Texture2D texture = MetalRainGame.Global.EnemyBulletTexture;

                // A step longer than the arrival box still reaches each waypoint and turns there.
                var chaser = new Primitive(texture, new Vector2(500, 300));
                // Over 2000 steps of 12 units the chaser must stay within 0 to 960 across and 0 to
                // 600 down.
                var random = new RandomPath(null, 12f);
                for (int i = 0; i < 2000; i++)
                {
                    random.CalculatePath(chaser);
                    Assert.InRange(chaser.Center.X, 0, 960);
                    Assert.InRange(chaser.Center.Y, 0, 600);
                }

                // Homing: a negative rate closes on the target, a positive one backs away.
                var target = new Primitive(texture, new Vector2(100, 300));
                foreach (float rate in new[] { -3f, 3f })
                {
                    var homer = new Primitive(texture, new Vector2(500, 400));
                    var homing = new StraightPath(target, rate);
                    for (int i = 0; i < 10; i++)
                        homing.CalculatePath(homer);
                    // Start distance is the length of (400, 100), about 412.3, so after ten steps
                    // rate -3 expects about 382.3 and rate 3 about 442.3.
                    float expected = Vector2.Distance(new Vector2(500, 400), target.Center) + rate * 10;
                    Assert.Equal(expected, Vector2.Distance(homer.Center, target.Center), 1f);
                }

                // A bullet not yet fired stays where it was made.
                var bullet = new Bullet(texture, new Vector2(100, 100));
                // One Update of an unfired bullet must not move it from (100, 100).
                bullet.Update();
                Assert.Equal(new Vector2(100, 100), bullet.Center);
            });
        }
    }
}
