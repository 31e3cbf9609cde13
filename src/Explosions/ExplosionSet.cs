using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace MetalRain.Explosions {

    ///<summary>
    ///ExplosionSets contains a group of explosions
    ///It updates all explosions in the set and draws all active explosions
    ///</summary>
    public class ExplosionSet {
        List<Explosion> _active;
        List<Explosion> _dead;

        /// <summary>
        /// Counts only active explosions; finished ones are removed during Update.
        /// </summary>
        public int Count {
            get { return _active.Count; }
        }
        public ExplosionSet() {
            _active = new List<Explosion>(15);
            _dead = new List<Explosion>(5);
        }

        ///<summary>
        ///Draw all active explosions in the set
        ///</summary>
        ///<param name="spriteBatch">current SpriteBatch being used to draw</param>
        public void Draw(SpriteBatch spriteBatch) {
            foreach (Explosion explosion in _active) {
                explosion.Draw(spriteBatch);
            }    
        }

        ///<summary>
        ///Update the position and state of each explosion in the set
        ///</summary>
        public void Update() {
            foreach (Explosion explosion in _active) {
                explosion.Update();
                if (!explosion.ShouldDraw) _dead.Add(explosion);
            }

            // Finished explosions are removed after the first loop because changing _active inside
            // its foreach would throw InvalidOperationException.
            foreach (Explosion explosion in _dead)
                _active.Remove(explosion);
        
            // Cleared so the same explosions are not removed again on the next call.
            _dead.Clear();
        }

        ///<summary>
        ///Add an explosion to the set of active explosions
        ///</summary>
        ///<param name="projectile">new explosion to be added</param>
        public void Add(Explosion explosion) {
            // Skips an explosion already in the set so it is not updated and drawn twice per
            // frame.
            if (!_active.Contains(explosion))
                _active.Add(explosion);
        }
    }
}
