using Microsoft.Xna.Framework;

namespace MetalRain.Enemies {
	class Winger2 : Winger1 {
		public Winger2() { Initialize(); }
		public Winger2(Vector2 center) : base(center) { Initialize(); }
		public Winger2(Vector2 center, Vector2 velocity) : base(center, velocity) { Initialize(); }
		public Winger2(Vector2 center, Vector2 velocity, float scale, float rotation) : base(center, velocity, scale, rotation) { Initialize(); }
		public Winger2(Vector2 center, Vector2 direction, float speed) : base(center, direction, speed) { Initialize(); }
		public Winger2(Vector2 center, Vector2 direction, float speed, float scale, float rotation) : base(center, direction, speed, scale, rotation) { Initialize(); }

		/// <summary>
		/// Every constructor calls this one after the base constructor runs, and its values
		/// replace whatever the base set.
		/// </summary>
		private void Initialize() {
			_bulletFire = MetalRainGame.Global.BossFireBullet;
			this.Rotation = 180f;
			_updateCounter = 0;
			// Both are set together so the enemy starts at full health.
			_currentHealth = _maxHealth = 10f;
			_launchDelay = 75;
		}
	}
}
