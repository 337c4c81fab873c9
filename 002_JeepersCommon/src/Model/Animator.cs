using System;
using CocosSharp;
using Jeepers.Utils;

namespace Jeepers.Model
{
	/// <summary>
	/// Builds the animated sprites and the repeating menu and block actions the layers share.
	/// </summary>
	public class Animator
	{
		/// <summary>
		/// Adds to target, at position, a sprite that plays the sprite sheet plistName over and over
		/// (one cycle of frameCount frames lasts duration seconds).
		/// </summary>
		public void Animate(CCNode target, CCPoint position, string plistName, int frameCount, int tag, int zOrder, float duration)
		{
			try
			{
				CCSprite sprite = AddAnimatedGameObject(plistName, frameCount, duration, position, tag, true);
				target.AddChild(sprite, zOrder);
			}
			catch (Exception ex)
			{
				GameVars.LogError("Animator.Animate", ex.Message);
			}
		}

		/// <summary>
		/// Returns a new, not yet parented sprite at position that plays the sprite sheet plistName
		/// (one cycle of frameCount frames lasts duration seconds), forever or once.
		/// </summary>
		public CCSprite AddAnimatedGameObject(string plistName, int frameCount, float duration, CCPoint position, int tag, bool repeatForever)
		{
			CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(plistName);
			CCSprite sprite = new CCSprite(spriteSheet.Frames[0]);
			sprite.Position = position;
			sprite.Tag = tag;

			float frameDelay = frameCount > 0 ? duration / frameCount : duration;
			CCAnimation animation = new CCAnimation(spriteSheet, frameDelay);

			if (repeatForever)
			{
				sprite.RunAction(new CCRepeatForever(new CCAnimate(animation)));
			}
			else
			{
				sprite.RunAction(new CCAnimate(animation));
			}

			return sprite;
		}

		/// <summary>
		/// A slow eased pulse (grow to full size, shrink a little), repeated forever.
		/// </summary>
		public CCAction GetPulseActionEase()
		{
			CCFiniteTimeAction scaleUp = new CCEaseInOut(new CCScaleTo(0.75f, 1f, 1f), 2f);
			CCFiniteTimeAction scaleDown = new CCEaseInOut(new CCScaleTo(0.25f, 0.95f, 0.95f), 2f);

			return new CCRepeatForever(new CCSequence(scaleUp, scaleDown));
		}

		/// <summary>
		/// The same pulse without easing.
		/// </summary>
		public CCAction GetPulseAction()
		{
			CCFiniteTimeAction scaleUp = new CCScaleTo(0.75f, 1f, 1f);
			CCFiniteTimeAction scaleDown = new CCScaleTo(0.25f, 0.95f, 0.95f);

			return new CCRepeatForever(new CCSequence(scaleUp, scaleDown));
		}

		/// <summary>
		/// A glow: tint to grey and back to white, each in duration seconds, repeated forever.
		/// A new action every call, as one action runs on one node only.
		/// </summary>
		public CCAction glowBlockAction(float duration)
		{
			CCFiniteTimeAction col128 = new CCTintTo(duration, 128, 128, 128);
			CCFiniteTimeAction col255 = new CCTintTo(duration, 255, 255, 255);

			return new CCRepeatForever(new CCSequence(col128, col255));
		}
	}
}
