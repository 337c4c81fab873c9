// Stand-in for the CocosSharp engine (nothing is drawn): particle systems are plain nodes holding their settings.
namespace CocosSharp
{
    public class CCParticleSystem : CCNode
    {
        internal readonly CCEmitterMode EmitterMode;

        internal CCParticleSystem(CCPoint position, CCEmitterMode emitterMode)
        {
            Position = position;
            EmitterMode = emitterMode;
        }

        /// <summary>
        /// Here every setting starts at its type's default, such as zero. The ready-made CocosSharp
        /// systems like CCParticleSnow or CCParticleFire preset lifetime, emission rate, colours
        /// and sizes to suit their effect.
        /// </summary>
        public float Angle { get; set; }
        public float EmissionRate { get; set; }
        public float Life { get; set; }
        public float LifeVar { get; set; }
        public CCColor4F StartColor { get; set; }
        public CCColor4F EndColor { get; set; }
        public float StartSize { get; set; }
        public float EndSize { get; set; }
        public float StartSizeVar { get; set; }
        public float EndSizeVar { get; set; }
        public float Speed { get; set; }
        public CCPoint Gravity { get; set; }
        public CCPoint PositionVar { get; set; }
    }

    public class CCParticleSnow : CCParticleSystem
    {
        public CCParticleSnow(CCPoint position, CCEmitterMode emitterMode = CCEmitterMode.Gravity) : base(position, emitterMode)
        {
        }
    }

    public class CCParticleSmoke : CCParticleSystem
    {
        public CCParticleSmoke(CCPoint position, CCEmitterMode emitterMode = CCEmitterMode.Gravity) : base(position, emitterMode)
        {
        }
    }

    public class CCParticleRain : CCParticleSystem
    {
        public CCParticleRain(CCPoint position, CCEmitterMode emitterMode = CCEmitterMode.Gravity) : base(position, emitterMode)
        {
        }
    }

    public class CCParticleSpiral : CCParticleSystem
    {
        public CCParticleSpiral(CCPoint position, CCEmitterMode emitterMode = CCEmitterMode.Gravity) : base(position, emitterMode)
        {
        }
    }

    public class CCParticleFire : CCParticleSystem
    {
        public CCParticleFire(CCPoint position, CCEmitterMode emitterMode = CCEmitterMode.Gravity) : base(position, emitterMode)
        {
        }
    }
}
