namespace Jeepers.Classes
{
	using System;
	using System.Linq;
	using CocosSharp;
	using Jeepers.Control;
	using Jeepers.Model;
	using System.Collections.Generic;

	/// <summary>
	/// All game graphics are added onto this layer.  The GameLayer is managed by the GameController.
	/// </summary>
	internal partial class GameLayer : CCLayer
	{


		/// <summary>
		/// Thread_s the handle glue state.
		/// </summary>
		/// <param name="dt">Dt.</param>
		public void Thread_HandleGlueState( float dt )
		{
			try
			{
				for( int i = 0; i < spawnIndex; i++ )
				{
					if( gameCreatures [i].m_bDestroyed == false &&  gameCreatures [i].creature.Visible &&  gameCreatures [i].m_bIsRoadBlockType  == false && gameCreatures [i].m_bGlued  == true )
					{
						gameCreatures [i].m_iGlueCounter -= 1;

						// A frozen creature keeps counting down but stays glued. Once thawed it is
						// freed on the next call, since its counter is already at or below zero.
						if(  gameCreatures [i].m_iGlueCounter <= 0 && gameCreatures [i].m_bFrozen == false  )
						{
							int gameboardIndex = GetGameboardIndexFromLocation(  gameCreatures [i].creature.Position );
							
							int gluedPathIndex = GetGluedPathStartIndex( gameboardIndex );

							List<int> newPath = GetGluedPathIndices( gluedPathIndex );
							

							// Zero from either lookup, or an empty path, leaves the creature
							// glued, and it is retried on every call.
							if( gameboardIndex != 0 && gluedPathIndex != 0 && newPath.Count > 0  )
							{
								SetCreaturesTravelPath( i, newPath, 1 );

								if( gameCreatures [i].creature.GetChildByTag( GLUE_BLOTCH_INDEX ) != null )
								{
									gameCreatures [i].creature.RemoveChild(  gameCreatures [i].creature.GetChildByTag( GLUE_BLOTCH_INDEX) , true );
								}
								
								if( gameCreatures [i].creature.GetChildByTag( GLUE_BOTTOM_INDEX ) != null )
								{
									gameCreatures [i].creature.RemoveChild(  gameCreatures [i].creature.GetChildByTag( GLUE_BOTTOM_INDEX ) , true);
								}
								
								gameCreatures [i].m_bGlued = false;
							}
						}

					}
				}//rofi
			}//ry
			catch( Exception ex )
			{
				GameVars.LogError("Thread_HandleGlueState" , ex.Message );
			}
		}//Thread_HandleGlueState


		/// <summary>
		/// Threads the check home base collision.
		/// </summary>
		/// <param name="dt">Dt.</param>
		public void Thread_CheckHomeBaseCollision( float dt )
		{
			try
			{
						foreach( Creature c in gameCreatures )
						{

						if( c.creature.Visible == true && c.m_bIsRoadBlockType == false   )
						{
							CCRect creatureBounds  = c.creature.BoundingBox;

								if( CCRect.IntersetsRect( ref homeBaseRectangle, ref creatureBounds ) )
									{
	                                perfect = false;
										
									if( level.hitsAllowed >= 0 )
									{
										
										//Flash warning that the player is only one hit away from game loss
										if( level.hitsAllowed == 2 )
										{
											ShowLeftFlyInOut( GameVars.flyoutDistressed , 2.0f, false );
										}
										level.hitsAllowed -= 1;
										
										
										
										//Flash that the player is halfway to losing the level
										if( allowableHitsForPerfect / 2 == level.hitsAllowed )
										{
											ShowLeftFlyInOut( GameVars.flyoutJeepersTauntGraphic , 2.0f, true );
										}
										
										// Only an exact zero returns, and it returns at once. This
										// creature is neither hidden nor marked destroyed, and
										// creatures later in the list are not checked this call. A
										// count that was already 0 on entry drops to -1 and
										// carries on.
										if( level.hitsAllowed == 0 )
										{
											return;
										}
										
										
										if( c.m_bIsBoss == true )
										{
											//Kill the player only if the boss creature is a survivor
											level.hitsAllowed = 0;
										}

									
											
										// The count can be -1 here when it was 0 on entry; the
										// label is then left alone.
										if( level.hitsAllowed >= 0 )
												{
											hitsAllowedLabel.Text = level.hitsAllowed.ToString ();
												}

										
										CCPoint anchor = homeBaseAnchorPoint;
										
		                                CCPoint anchorPlusY =  new CCPoint( anchor.X, anchor.Y + 32);


										soundBoard.PlaySoundEffect( GameVars.homeBaseHitSound );
										ShowPowerUp(GameVars.homeBaseHitComicGraphic, new CCPoint( homeBaseAnchorPoint.X, homeBaseAnchorPoint.Y + homeBaseSprite.ContentSize.Height/3.5f) , 2 );

																				
										Poof ( "tower_hit_anim", PoofDurationNormal(), new CCPoint( homeBaseSprite.Position.X,  homeBaseSprite.ContentSize.Height / 2   ) , homeBaseSprite.ZOrder + 5  );

										// The return move targets the fixed anchor rather than the
										// current position, so a hit landing mid-bounce still ends
										// at the anchor.
										CCFiniteTimeAction actionMoveFast = new CCEaseBounceIn( new CCMoveTo( 0.2f, anchorPlusY )  );

										CCFiniteTimeAction actionMoveSlow = new CCMoveTo( 0.1f, anchor );




										homeBaseSprite.RunAction( new CCSequence( actionMoveFast , actionMoveSlow ) );


									}//Hits Allowed

																	
									//Remove the Creature from the visual scene
										c.creature.Visible = false;


										//We set the 'destroyed' property to true to remove it from the
										//process of moving it across the screen.  This is not the same
										//thing as removing it from the scene.
										c.m_bDestroyed = true;

										// Bullets reaching the base still cost a hit but are not
										// counted as processed creatures.
										if( c.m_bIsBullet == false )
										{
											//Add to our processed Creature total
											processedCreatures++;
										}
	                                
	                                }//Rectangles have collided
	                                
							} //If Creature is not a road block type & visible
							
						}// Enumerate GameCreatures
					
					
				}
			catch( Exception ex )
			{
				GameVars.LogError( "Thread_CheckHomeBaseCollision" , ex.Message );
			}

		}//Thread_CheckHomeBaseCollision



		/// <summary>
		/// Each menu is hidden only if it exists; absent menus are skipped.
		/// </summary>
		public void HideTowerMenus()
		{
			if (menuUpgradeSellTower != null) 
			{
				if (menuUpgradeSellTower.Visible == true) 
				{
					menuUpgradeSellTower.Visible = false;
				} 
			}
			
			if (towerMenu != null) 
			{
				if (towerMenu.Visible == true) 
				{
					towerMenu.Visible = false;
				} 
			}
			
			if (towerMenuCrosshairsUpgradeSell != null) 
			{
				if( towerMenuCrosshairsUpgradeSell.Visible == true)
				{
					towerMenuCrosshairsUpgradeSell.Visible = false;
				}
			}
			
			
			if (towerMenuCrosshairs != null) 
			{
				if( towerMenuCrosshairs.Visible == true )
				{
					towerMenuCrosshairs.Visible = false;
				}
			}

		}



        public void CloseTowerMenu()
		{
			//Remove tower menu if it is visible.
			HideTowerMenus();

			placingTower = false;
		}



		/// <summary>
		/// Values repeat: kTagTileMap, kTagSpriteBatchNode and kTagAnimation1 are all 1, and
		/// kTagNode and kTagSpriteLeft are both 2, so a value does not identify a single name.
		/// </summary>
		public enum kTags
		{
			kTagTileMap = 1,
			kTagSpriteBatchNode = 1,
			kTagNode = 2, 
			kTagAnimation1 = 1,
			kTagSpriteLeft = 2,
			kTagSpriteRight = 3,
		}

		public enum kTagSprite
		{
			kTagSprite1 = 0,
			kTagSprite2 = 1,
			kTagSprite3 = 2,
			kTagSprite4 = 3,
			kTagSprite5 = 4,
			kTagSprite6 = 5,
			kTagSprite7 = 6,
			kTagSprite8 = 7,
		}



		/// <summary>
		/// Unschedules itself, so once scheduled it runs a single time.
		/// </summary>
		public void stopUpdate( float dt )
		{
			this.Unschedule( stopUpdate );
		}
	}//ckass
}//ns
