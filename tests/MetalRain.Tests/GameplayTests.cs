using System.Linq;
using MetalRain.Enemies;
using MetalRain.Levels;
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

                var assets = typeof(Globals).GetFields().Where(f =>
                    f.FieldType == typeof(Texture2D) || f.FieldType == typeof(SoundEffect) || f.FieldType == typeof(Song));
                Assert.All(assets, f => Assert.NotNull(f.GetValue(globals)));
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
                    GameFixture.Hold(Keys.W);
                    player.Update();
                    GameFixture.Hold();
                    Assert.Equal(1, MetalRainGame.Global.PlayerProjectiles.Count);

                    // The ball meets an enemy in front of the ship and brings it back as a clone.
                    new Winger1(player.Center + player.FrontDirection * 60).Update();
                    player.Update();
                    Assert.NotNull(player.Clone1);

                    GameFixture.Hold(Keys.Q);
                    player.Update();
                    Assert.Null(player.Clone1);
                    Assert.Equal(1, MetalRainGame.Global.PlayerProjectiles.Count);
                }
                finally
                {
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
    }
}
