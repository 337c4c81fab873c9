/*
 * Builds CocosSharp particle emitters (spiral, fire, snow, smoke and rain) and attaches each one
 * to a node the caller passes in. Each method creates a new emitter, stores it in its matching
 * field in place of any earlier one, and adds it to the target. From then on, the target's scene
 * graph keeps the effect running. Snow and rain take their size and placement from
 * GameVars.gameBoardSize, so that value must be set before they are called.
 */
using CocosSharp;
using Jeepers.Model;

namespace Jeepers.GameEffects
{
	class Effects
	{	
		CCParticleSnow snow;
		CCParticleSmoke smoke;
		CCParticleRain rain;
		CCParticleSpiral spiral;
		CCParticleFire fire;
		CCNode canvas;

		public Effects(CCNode target)
		{
			canvas = target;
		}

		public Effects()
		{
			canvas = null;
		}

		public void Spiral(CCNode target, CCPoint location)
		{
			spiral = new CCParticleSpiral(location, CCEmitterMode.Radius);
			target.AddChild(spiral,1000);
		}
		
		public void Fire(CCNode target, CCPoint location, int tag, int zIndex)
		{
			fire = new CCParticleFire(location, CCEmitterMode.Gravity);
			fire.Angle = 270f;
			fire.EmissionRate = 10.5f;
			fire.Life = 5f;
			// The tag lets the caller find or remove this emitter later through the target node.
			fire.Tag = tag;
			target.AddChild(fire,zIndex);
		}

		public void Snow(CCNode target)
		{
			snow = new CCParticleSnow(new CCPoint(GameVars.gameBoardSize.Width,20f));
			// Centred horizontally and one unit above the board's top edge, so the flakes start
			// just off-screen and the downward gravity carries them across the board.
			snow.Position = new CCPoint(GameVars.gameBoardSize.Width/2,GameVars.gameBoardSize.Height+1);
			snow.StartColor = new CCColor4F(CCColor4B.White);
			snow.EndColor = new CCColor4F (CCColor4B.LightGray);
			snow.StartSize = 10f;
			snow.StartSizeVar = 2f;
			snow.EndSize = 8f;
			snow.EndSizeVar = 1f;
			snow.Speed = 25f;
			snow.Gravity = new CCPoint (0.5f, -2f);
			snow.EmissionRate = 2.5f;
			snow.Life = 50f;
			target.AddChild (snow,2000);
		}

		public void Smoke(CCNode target, CCPoint smokePosition)
		{
			smoke = new CCParticleSmoke(CCPoint.Zero);
			smoke.Position = smokePosition;
			// Shifts the emitter 15 right and 23 up from the given point; for example, (100,100)
			// becomes (115,123).
			smoke.PositionX += 15;
			smoke.PositionY += 23;
			smoke.StartSize = 10f;
			smoke.StartSizeVar = 1.3f;
			smoke.EndSize = 9f;
			smoke.EndSizeVar = 1.1f;
			smoke.PositionVar = new CCPoint(2,0);
			smoke.StartColor = new CCColor4F(CCColor3B.DarkGray);
			smoke.EndColor = new CCColor4F(CCColor3B.White);
			smoke.Life = 2f;
			smoke.LifeVar = 1.05f;
			smoke.Gravity = new CCPoint(2,0);
			target.AddChild(smoke,2000);
		}

		public void Rain(CCNode target)
		{
			rain = new CCParticleRain(GameVars.gameBoardCenter);
			// Placed like the snow, at the top centre just above the board.
			rain.Position = new CCPoint(GameVars.gameBoardSize.Width/2,GameVars.gameBoardSize.Height+1);
			rain.Angle = 325f;
			rain.StartSize = 1f;
			rain.EndSize = 1f;
			rain.Speed = 300;
			rain.EmissionRate = 100f;
			rain.Life = 200f;
			target.AddChild(rain,2000);
		}
	}
}
