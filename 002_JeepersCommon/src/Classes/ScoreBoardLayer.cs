/*
 * Builds the end-of-level win screen and its staged achievement reveals. The constructor adds up
 * the score parts, draws each as a label/value row, records the level as reached, and schedules up
 * to three achievement reveals that tick about once per second. Those reveals are staggered and
 * chained: high score waits for perfect to finish, and secret waits for high score. They share one
 * achievement label and one star slot through AddAchievementScoreValue. The OK button leads to the
 * game-over layer, the no-ads layer, or an interstitial ad that GoToWinMenu polls before moving on
 * to the win menu.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using CocosSharp;
using Jeepers.Model;
using Jeepers.Model.ScoreBoard;
using Jeepers.Control;
using Jeepers.GameEffects;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	class ScoreBoardLayer : CCLayer
	{
		/// <summary>
		/// Passed into every achievement reveal; when true, the reveal still animates but no badge
		/// is recorded through GameStateManager.
		/// </summary>
		bool m_bCheated;
		/// <summary>
		/// Gates the cheat-code message that can follow the "PERFECT" reveal.
		/// </summary>
		bool canUnlockCheat;
		SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();

		public CCSprite m_background;
		public CCMenu m_Menu;   

		/// <summary>
		/// Ticks left before each reveal. Each callback decrements its own counter on every tick,
		/// including ticks spent waiting on the previous reveal, so these can go negative.
		/// </summary>
		public int m_iPerfectCountdown;
		public int m_iHighScoreCountdown;
		public int secretCountdown;

		public CCLabel m_lblAchievementLabel;
		public CCSprite m_spriteStar;

		public int m_iAchievementXOffset;

		public int callerLevel;

		public bool m_bPerfected;

		public bool m_bWaitPerfectAchievement;
		public bool waitHighScoreAchievement;
		public bool waitSecretAchievement;

		public double m_dScore;
		public int m_iMoney;
		public bool m_bWin;

		public string m_sLevelNameForScores;

		/// <summary>
		/// Tag of the shared achievement label; the star slot uses this value plus one, so the star
		/// can be found and replaced by tag.
		/// </summary>
		public int m_iAchievementBadgeIndex;
		/// <summary>
		/// Next free countdown start. Each queued reveal takes this value and then adds 4, which
		/// spaces the reveals about four ticks apart.
		/// </summary>
		public int m_iCounterToNextAchievement;

		/// <summary>
		/// Most polls of GoToWinMenu while an ad is showing; it counts down once per tick.
		/// </summary>
		public int adTimeout = 15;

		public ScoreBoardLayer(int iCallerLevel, string sLevelNameForScores, bool bPerfected, double dScore,
            int iMoney, bool bWin, int iCreatureTotal, int iCreaturesProcessed, bool bSecretRoadblockDestroyed,
            bool bCheated, bool bCanUnlockCheatCode, int iCalculatedHighScore)
		{
            base.OnEnter();

			m_iAchievementXOffset = 0;

			m_bWaitPerfectAchievement = false;
			waitHighScoreAchievement = false;
			waitSecretAchievement = false;

			// Both tags are set here before the label and star are added, so
			// AddAchievementScoreValue can look up and remove the star by tag (12346) later.
			m_iAchievementBadgeIndex = 12345;
			m_iCounterToNextAchievement = 3;

			m_lblAchievementLabel = new CCLabel ("", GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
			m_lblAchievementLabel.HorizontalAlignment = CCTextAlignment.Left;
			m_lblAchievementLabel.Visible = false;

			m_spriteStar = new CCSprite ();
			m_spriteStar.Visible = false;

			m_lblAchievementLabel.Tag = m_iAchievementBadgeIndex;
			AddChild (m_lblAchievementLabel, 500);

			m_spriteStar.Tag = m_iAchievementBadgeIndex + 1;
			AddChild (m_spriteStar, 500);

			m_bCheated = bCheated;
			canUnlockCheat = bCanUnlockCheatCode;

			// Clears the global cheating flag; whether this run cheated is kept only in
			// m_bCheated.
			GameVars.cheating = false;

			callerLevel = iCallerLevel; 
			m_bPerfected = bPerfected;
			m_dScore = dScore;
			m_iMoney = iMoney;
			m_bWin = bWin;
			m_sLevelNameForScores = sLevelNameForScores;

			// The win tune is played as a sound effect after all other audio is stopped, and only
			// when music is enabled.
			if (GameStateManager.isMusicOn)
			{
				soundBoard.StopAllSoundEffects ();
				soundBoard.StopMusic ();
				soundBoard.PlaySoundEffect (GameVars.gameWinMusic);
			}

			if (GameVars.gamePack == "JeepersChristmas")
			{
				CCSprite snowTop = new CCSprite ("snow_top_for_menu");
				AddChild (snowTop, 1000);
				snowTop.Position = new CCPoint (GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);

				Effects ef = new Effects();

				ef.Snow (this);
			}

			m_Menu = new CCMenu ();

			// Background
			m_background = new CCSprite (GameVars.winMenuGraphic);
			AddChild (m_background, 5);
			m_background.Position = new CCPoint (GameVars.gameBoardSize.Width / 2, GameVars.gameBoardSize.Height / 2);

			// The OK button gets menu tag 1, the tag md_AnimateMenuItems would look up.
			AddMenuItem (GameVars.buttonOK, GameVars.buttonOK, MenuActionOK, 1);
			m_Menu.AlignItemsVertically (5);

			CCPoint menuPos = new CCPoint (GameVars.gameBoardSize.Width / 2, (GameVars.gameBoardSize.Height / 2) - 140);
			AddChild (m_Menu, 100);
			m_Menu.Position = menuPos;

			// With a perfect run, the perfect reveal takes countdown 3 and pushes the next free
			// countdown start to 7.
			if (bPerfected)
			{
				m_bWaitPerfectAchievement = true;
				m_iPerfectCountdown = m_iCounterToNextAchievement;
				m_iCounterToNextAchievement = m_iCounterToNextAchievement + 4;
				Schedule (ShowPerfectAchievement, 1.0f);
			}

			string sCongratulations;
			sCongratulations = "Congratulations!!!";

			CCLabel bigTitleLabel = ShowTitle (sCongratulations);

			// This comparison runs before SetHighestLevelAchieved below, so it sees the highest
			// level from before this one was recorded.
			if (iCallerLevel >= GameStateManager.highestLevelAchieved)
			{
				CCLabel newLevelLabel = new CCLabel("New Level Unlocked!", GameVars.standardLabelFontB, 24, CCLabelFormat.SystemFont);
				newLevelLabel.HorizontalAlignment = CCTextAlignment.Center;
				newLevelLabel.Color = new CCColor3B (255, 255, 0);

				AddChild (newLevelLabel, 1000);
				newLevelLabel.Position = new CCPoint (bigTitleLabel.Position.X, bigTitleLabel.Position.Y - 30);
			}

			// Example: score 5000, money 300, level 2, all creatures processed gives 5000 + 600 +
			// 20000 + 10000 = 35600.
			double dBaseScore = dScore;
			double dMoneyScore = iMoney * 2;
			double dLevelBonusScore = iCallerLevel * 10000;
			double dJeepersBonus = 0;

			// Using <= means the bonus is also granted when the processed count exceeds the total.
			if (iCreatureTotal <= iCreaturesProcessed)
			{
				dJeepersBonus = 10000;
			}

			double dTotal = dBaseScore + dMoneyScore + dLevelBonusScore + dJeepersBonus;

			// The rows use ITEM_1 to ITEM_4 and ITEM_6; ITEM_5 is left empty for the achievement
			// reveals.
			md_AddScoreValue ("Base Score", dBaseScore, new ScoreBoardItemPosition(ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_1), false);
			md_AddScoreValue ("Cash Bonus", dMoneyScore, new ScoreBoardItemPosition(ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_2), false);
			md_AddScoreValue ("Wave Bonus", dLevelBonusScore, new ScoreBoardItemPosition(ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_3), false);
			md_AddScoreValue ("Defeat All Jeepers", dJeepersBonus, new ScoreBoardItemPosition(ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_4), false);
			md_AddScoreValue ("Total", dTotal, new ScoreBoardItemPosition(ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_6), false);

			GameStateManager.SetHighestLevelAchieved (iCallerLevel);

			// A score up to 100 below the calculated high score still qualifies: 4950 + 100 = 5050
			// >= 5000.
			if ((dScore + 100) >= iCalculatedHighScore)
			{
				waitHighScoreAchievement = true;
				m_iHighScoreCountdown = m_iCounterToNextAchievement;
				m_iCounterToNextAchievement = m_iCounterToNextAchievement + 4;
				Schedule (md_ShowHighScoreAchievement, 1.0f);
			}

			// The secret reveal always starts at countdown 9, whatever the earlier reveals used,
			// and it waits only on the high-score flag.
			if (bSecretRoadblockDestroyed)
			{
				m_iCounterToNextAchievement = 9;
				waitSecretAchievement = true;
				secretCountdown = m_iCounterToNextAchievement;
				m_iCounterToNextAchievement = m_iCounterToNextAchievement + 4;
				Schedule (ShowSecretAchievement, 1.0f);
			}
		}

		// Create Button
		public void AddMenuItem (String sButtonName, String sButtonSelectName, Action<Object> callbackFunction, int iIndex)
		{
			CCSprite ccsButton = new CCSprite (sButtonName);
			CCSprite ccsSelectedButton = new CCSprite (sButtonSelectName);

			CCMenuItemImage btnItem3 =
				new CCMenuItemImage (ccsButton, ccsSelectedButton, ccsButton, callbackFunction);

			// The same sprite serves as both the normal and the disabled image. The tag identifies
			// the item inside m_Menu.
			CCMenuItem menuItem = new CCMenuItemImage (ccsButton, ccsSelectedButton, ccsButton, callbackFunction); 
			menuItem.Tag = iIndex;
			m_Menu.AddChild (menuItem, 100, 0);
		}

		//Animate Code
		public void md_AnimateMenuItems(int iIndex)
		{
			// Pulses forever: it eases up to full scale over 1 second, then down to 95% over 0.5
			// seconds.
			CCEaseInOut easeAct1 = new CCEaseInOut (new CCScaleTo (1, 1.0f, 1.0f), 2);
			CCActionInterval easeAct2 = new CCEaseInOut (new CCScaleTo (0.5f, 0.95f, 0.95f), 2);

			CCAction action = new CCRepeatForever (new CCSequence (easeAct1, easeAct2));        

			// The index must match a tag given through AddMenuItem, because the result of
			// GetChildByTag is used without a check.
			m_Menu.GetChildByTag(iIndex).AnchorPoint = new CCPoint(0.5f,0.5f);
			m_Menu.GetChildByTag(iIndex).RunAction(action);
		}

		/// <summary>
		/// Adds a yellow left-aligned caption at the row's label position. A plain row shows the
		/// value in white; an achievement row shows a pulsing gold star instead and records the
		/// perfect badge.
		/// </summary>
		public void md_AddScoreValue (string sLabel, double dValue, ScoreBoardItemPosition scorePosition, bool bAchievement)
		{
			CCLabel scoreLabel = new CCLabel(sLabel, GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
			scoreLabel.HorizontalAlignment = CCTextAlignment.Left;

			AddChild(scoreLabel, 1000);

			scoreLabel.Position = scorePosition.labelPosition;
			scoreLabel.Color = new CCColor3B(255, 255, 0);

			if (!bAchievement) //Regular score: white value, no flashing
			{
				CCLabel scoreValueLabel = new CCLabel(dValue.ToString(), GameVars.standardLabelFontA, 24, CCLabelFormat.SystemFont);
				scoreValueLabel.HorizontalAlignment = CCTextAlignment.Right;
				AddChild(scoreValueLabel, 1000);

				scoreValueLabel.Position = scorePosition.valuePosition;
				scoreValueLabel.Color = new CCColor3B(255, 255, 255);
			}
            else // Achievement time
            {
				// In this branch dValue is not drawn; only the star marks the row.
				if (callerLevel - 1 >= 0)
				{
					GameStateManager.SetAchievement (callerLevel, (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE);
				}

				CCSprite starSprite = new CCSprite (GameVars.achievementScoreStarGold);
				AddChild (starSprite, 1000);
				starSprite.Position = scorePosition.valuePosition;

				CCFiniteTimeAction colorActionDark =   new CCTintTo(0.5f, 128, 128, 0);
				CCFiniteTimeAction colorActionLight =   new CCTintTo(0.5f, 255, 255, 0);

				CCTintTo starTintDark = new CCTintTo(0.5f,128,128,0);
				CCFiniteTimeAction starTintLight = new CCTintTo(0.5f,255,255,0);

				CCAction action = new CCRepeatForever( new CCSequence(colorActionDark, colorActionLight));
				CCAction action2 = new CCRepeatForever( new CCSequence(starTintDark, starTintLight));

				scoreLabel.RunAction(action);
				starSprite.RunAction (action2);
			}
		}

		/// <summary>
		/// Get/Set Customized Achievement By Layer Level
		/// </summary>
		/// <param name="label">Label.</param>
		/// <param name="value">Value.</param>
		/// <param name="scorePosition">Score position.</param>
		/// <param name="offset">Offset.</param>
		/// <param name="achievement">Achievement.</param>
		/// <param name="cheated">Cheated.</param>
		/// <param name="canUnlockCheatCode">Can unlock cheat code.</param>
		public void AddAchievementScoreValue(string label, double value, ScoreBoardItemPosition scorePosition, 
			int offset, string achievement, bool cheated, bool canUnlockCheatCode)
		{
			// Swaps the shared star for one coloured by achievement type. It records the badge
			// unless the run cheated, then starts a grey/white pulse on the label and the star.
			// After "PERFECT" it may push a cheat-code message scene.
			bool bAchFound = true;

			// Any earlier star is removed first, so consecutive reveals never stack stars at the
			// same position.
			if (GetChildByTag(m_iAchievementBadgeIndex + 1) != null)
			{
				RemoveChildByTag (m_iAchievementBadgeIndex + 1, true);
			}

			// The label text and position change even for an unrecognised achievement, but that
			// case never makes the label visible.
			m_lblAchievementLabel.Text = label; //Achievement name
			m_lblAchievementLabel.Position = scorePosition.labelPosition;
			m_lblAchievementLabel.Color = new CCColor3B(255, 255, 0);

			switch (achievement)
			{
				case "PERFECT":

					// Badges are recorded only for levels 1 and up, and only when the run did not
					// cheat.
					if (callerLevel - 1 >= 0 && !cheated)
					{
						GameStateManager.SetAchievement (callerLevel, (int)GameProperty.ACHIEVEMENT_BADGE_PERFECT_SCORE);
					}

					m_spriteStar = new CCSprite (GameVars.achievementScoreStarRed);
					break;

				case "HIGH_SCORE":

					if (callerLevel - 1 >= 0 && !cheated)
					{
						GameStateManager.SetAchievement (callerLevel, (int)GameProperty.ACHIEVEMENT_BADGE_HIGH_SCORE);
					}

					m_spriteStar = new CCSprite (GameVars.achievementScoreStarYellow);
					break;

				case "SECRET_ROADBLOCK_FOUND":

					if (callerLevel - 1 >= 0 && !cheated)
					{
						GameStateManager.SetAchievement (callerLevel, (int)GameProperty.ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED);
					}

					m_spriteStar = new CCSprite (GameVars.achievementScoreStarBlue);
					break;

				// An unknown achievement string leaves the old star removed, starts no animation,
				// and issues no cheat message.
				default:
					bAchFound = false;
					break;
			}

			if (bAchFound)
			{
				// The new star has no tag yet, so this removal is done before the tag is assigned
				// and the star is added to the layer.
				RemoveChildByTag (m_iAchievementBadgeIndex + 1, false);
								
				m_lblAchievementLabel.Visible = true;
				m_spriteStar.Tag = m_iAchievementBadgeIndex + 1;
				AddChild (m_spriteStar, 500);
				m_spriteStar.Position = scorePosition.valuePosition;

				CCFiniteTimeAction colorActionDark =   new CCTintTo(0.5f, 128, 128, 128);
				CCFiniteTimeAction colorActionLight =   new CCTintTo(0.5f, 255, 255, 255);

				CCTintTo starTintDark = new CCTintTo(0.5f,128,128,128);
				CCFiniteTimeAction starTintLight = new CCTintTo(0.5f,255,255,255);

				CCAction action = new CCRepeatForever( new CCSequence(colorActionDark, colorActionLight));
				CCAction action2 = new CCRepeatForever( new CCSequence(starTintDark, starTintLight));

				m_lblAchievementLabel.RunAction(action);
				m_spriteStar.RunAction (action2);

				if (achievement == "PERFECT") //Cheat code message is only issued for a perfect level
				{
					if (canUnlockCheatCode) //Prevent countermessage from appearing if cannot unlock cheat code option.
					{
						// Only the first cheat code whose level restrictor is at or below the
						// current level is issued; the return stops the loop at that match.
						for (int i = 0; i < GameVars.cheatCodes.Count; i++)
						{
							if (callerLevel >= GameVars.cheatCodes[i].m_iLevelRestrictor && canUnlockCheatCode)
							{
								string sMessageTitle = GameVars.cheatCodes[i].congratulationsMessageTitle;
								string sMessage = GameVars.cheatCodes[i].congratulationsMessage;
								string sCheatCode = GameVars.cheatCodes[i].cheatCode;

								GameVars.cheatCodes[i].m_bIssued = true;

								GameController.PushSceneUsingLayer (new InGameMessageLayer (sMessageTitle,
									sMessage + "\n\nCheat Code: " + sCheatCode));
								
								return;
							}
						}
					}
				}				
			}
		}

		private CCLabel ShowTitle(string title)
		{
			CCLabel bigTitle = new CCLabel(title, GameVars.standardLabelFontB, 60, CCLabelFormat.SystemFont);
			bigTitle.Color = new CCColor3B(255, 255, 255);
			AddChild(bigTitle, 1000);
			bigTitle.Position = new CCPoint(GameVars.gameBoardSize.Width / 2, (GameVars.gameBoardSize.Height / 2) + 140);

			return bigTitle;
		}

		public void CallbackJeepersCheatCodeSuccess(IAsyncResult ar)
		{
		}

		/// <summary>
		/// Show Perfect Achievement
		/// </summary>
		/// <param name="dt">Delta time.</param>
		public void ShowPerfectAchievement(float dt)
		{
			// Check, then decrement: a countdown of 3 shows on the 4th tick (3, 2, 1, then 0
			// passes the check).
			if (m_iPerfectCountdown <= 0)
			{
				Unschedule (ShowPerfectAchievement);

				soundBoard.PlaySoundEffect (GameVars.bigAchievementSound);
		
				AddAchievementScoreValue ("Perfect!", 0,
					new ScoreBoardItemPosition (ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_5),
					4, "PERFECT", m_bCheated, canUnlockCheat);

				m_bWaitPerfectAchievement = false;
			}

			m_iPerfectCountdown--;
		}

		public void md_ShowHighScoreAchievement(float dt)
		{
			// While the perfect reveal is still pending, this keeps ticking and lowering its
			// counter, so it fires on the first tick after perfect clears.
			if (m_iHighScoreCountdown <= 0 && !m_bWaitPerfectAchievement)
			{
				Unschedule (md_ShowHighScoreAchievement);

				soundBoard.PlaySoundEffect (GameVars.bigAchievementSound);

				AddAchievementScoreValue ("High Score!", 0,
					new ScoreBoardItemPosition (ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_5),
					4, "HIGH_SCORE", m_bCheated, canUnlockCheat);

				waitHighScoreAchievement = false;
			}

			m_iHighScoreCountdown--;
		}

		/// <summary>
		/// Shows Secret Achievement
		/// </summary>
		/// <param name="dt">Delta time.</param>
		public void ShowSecretAchievement(float dt)
		{
			// It waits on the high-score flag only, which is false when no high-score reveal was
			// queued.
			if (secretCountdown <= 0 && !waitHighScoreAchievement)
			{
				Unschedule (ShowSecretAchievement);

				soundBoard.PlaySoundEffect (GameVars.bigAchievementSound);

				AddAchievementScoreValue ("Secret Roadblock!", 0,
					new ScoreBoardItemPosition (ScoreBoardItemPosition.ScoreBoardItemTypes.ITEM_5),
					4, "SECRET_ROADBLOCK_FOUND", m_bCheated, canUnlockCheat);

				waitSecretAchievement = false;
			}

			secretCountdown--;
		}

		/// <summary>
		/// Callback Function For OK Button
		/// </summary>
		/// <param name="pSender">Sender.</param>
		public void MenuActionOK(Object pSender)
		{
			soundBoard.PlaySoundEffect (GameVars.standardMenuSound);

			// The game-over layer is shown only when the player's progress is past the allowed
			// level cap and this level is at or beyond that cap.
			if (GameStateManager.highestLevelAchieved > GameStateManager.highestLevelAllowed &&
				callerLevel >= GameStateManager.highestLevelAllowed)
			{
				GameController.GoToSceneUsingLayer (new GameOverLayer ());
			}
			else 
			{

				// An ad is tried when online or when ads are off. In both cases navigation then
				// goes through GoToWinMenu, which moves on at once if ads are off.
				if (GameVars.InternetStatus() || !GameVars.adsOn)
				{
					soundBoard.StopAllSoundEffects ();
					soundBoard.StopMusic ();
                    GameVars.showingAds = true;
					GameVars.ShowInterstitialAds();
					Schedule (GoToWinMenu, 1.0f);
				}
                else
                {
                    GameController.GoToSceneUsingLayer(new NoAdsAvailableMenuLayer());
                }
			}
		}

		public void GoToWinMenu(float dt)
		{
			// Moves on when the ad finishes, when ads are off, or after the timeout: with 15, the
			// 16th tick proceeds.
			if (!GameVars.showingAds || adTimeout <= 0 || !GameVars.adsOn)
			{
                GameVars.CancelAds();
				GameController.GoToSceneUsingLayer (new WinMenuLayer ());
			}

			adTimeout--;
		}

		public override void OnEnter ()
		{
            base.OnEnter ();
			// schedUpdate has an empty body, so this schedule changes nothing on screen.
			Schedule (schedUpdate, 2.0f);
		}

		public void schedUpdate(float dt)
		{
		}
	}
}
