using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Game_Objects;
using Primitives;

namespace Core_Fighter
{
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		#region Collisions and Triggers										
		/// <summary>
		/// Scans TriggerList in index order and acts only on the first trigger that the player's
		/// bounds intersect, because the break at the end of the hit branch leaves the loop. The
		/// trigger's LinkedTo code picks the effect: 53 ends the demo, 80 to 83 step the tutorial
		/// messages, 11 to 36 are upgrade stations, 50 to 58 other than 53 are level exits, and 5
		/// is a door switch. Codes from 5 upward in that list take effect only once gameTimer has
		/// passed 4000.
		/// </summary>
		protected void GetIsPlayerCollidingWithTriggers()
		{	
			// Cleared on every call, so leaveLevel is true only while the player stands on an exit
			// trigger during this call.
			leaveLevel = false;
			
			
			// Runs before the trigger loop, so the tutorial finishes 2500 ms after the last
			// restart of tutorialMessageTimer in stage 4, even when no trigger is touched.
			if(tutorialMessageTimer.TimeElapsed > 2500 && atTutorialMessage4 == true)
			{
				tutorialDone = true;
				atTutorialMessage4 = false;
			}
			
			for(int t = 0; t < TRIGGERAMOUNT; t++)
			{
					// A trigger whose Pos equals Vector2.Zero is skipped as an empty slot, so a
					// real trigger placed at the origin never fires.
					if(playerOneBounds.GetIntersectsRectangle(TriggerList[t]) && TriggerList[t].Pos != Vector2.Zero)
					{
						// The endOfDemo check makes this fire only once, and it stops the game by
						// clearing gameRunning.
						if(TriggerList[t].LinkedTo == 53 && endOfDemo == false)
						{
							endOfDemo = true;
							gameRunning = false;
						}
						
						// Each tutorial code from 80 to 83 restarts tutorialMessageTimer and
						// leaves only its own stage flag set. Code 80 is ignored while stage 1 or
						// 2 is showing, so walking back over the first trigger after reaching
						// stage 2 does not rewind the tutorial.
						if(TriggerList[t].LinkedTo == 80 && atTutorialMessage1 == false && atTutorialMessage2 == false)
						{
							tutorialMessageTimer.RestartTimer();
							atTutorialMessage1 = true;
							atTutorialMessage2 = false;
							atTutorialMessage3 = false;
							atTutorialMessage4 = false;
						}
						if(TriggerList[t].LinkedTo == 81 && atTutorialMessage2 == false && atTutorialMessage3 == false)
						{
							
							// The incoming-message cue plays only while the tutorial is
							// unfinished, but the stage still advances after it is done.
							if(tutorialDone == false)
							{
								soundBank.PlayCue("incomingmessage");
							}
							tutorialMessageTimer.RestartTimer();
							atTutorialMessage2 = true;
							atTutorialMessage1 = false;
							atTutorialMessage3 = false;
							atTutorialMessage4 = false;
						}
						if(TriggerList[t].LinkedTo == 82 && atTutorialMessage3 == false && atTutorialMessage4 == false)
						{
							if(tutorialDone == false)
							{
								soundBank.PlayCue("incomingmessage");
							}
							tutorialMessageTimer.RestartTimer();
							atTutorialMessage3 = true;
							atTutorialMessage1 = false;
							atTutorialMessage2 = false;
							atTutorialMessage4 = false;
						}
						// Code 83 has no stage guard, so standing on it restarts
						// tutorialMessageTimer on every call. The 2500 ms countdown to
						// tutorialDone therefore only runs once the player steps off. The sound
						// check on atTutorialMessage4 keeps the cue to a single play.
						if(TriggerList[t].LinkedTo == 83)
						{
							if(tutorialDone == false && atTutorialMessage4 == false)
							{
								soundBank.PlayCue("incomingmessage");
							}
							tutorialMessageTimer.RestartTimer();
							atTutorialMessage4 = true;
							atTutorialMessage1 = false;
							atTutorialMessage2 = false;
							atTutorialMessage3 = false;
						}
						
						//IF GAMETIMER HAS ELAPSED 4000
						//gameTimer starts at the start of each level and elapses fairly quickly
						//this allows for trigger collisions to not react until the player has spawned
						//and prevents the player from staring at a level finished screen forever
						if(gameTimer.TimeElapsed > 4000)
						{
							//convenient door opening stuff
							if(TriggerList[t].LinkedTo >= 11 && TriggerList[t].LinkedTo <= 36)//all upgrade stations
							{
								// EffectLinkedTo indexes ImmobileList, and the door linked to the
								// station is opened. The cue plays only on the change from closed
								// to open, so standing in the station does not repeat it.
								if(ImmobileList[TriggerList[t].EffectLinkedTo].DoorOpen == false)
								{
									soundBank.PlayCue("incomingmessage");
								}
								
								ImmobileList[TriggerList[t].EffectLinkedTo].DoorOpen = true;
							}
							//upgrades
							if(TriggerList[t].LinkedTo == 11 && shipUpgrades[9].Unlocked == false)
							{
								// Each upgrade code unlocks one fixed slot in shipUpgrades,
								// primaryWeapons or secondaryWeapons. The Unlocked == false test
								// means the cue, the schematic message flag and the
								// topMessageTimer restart happen only on the first unlock, and
								// later visits do nothing. Some codes share a slot: 11 and 36 both
								// map to shipUpgrades[9], 14 and 30 to shipUpgrades[3], and 17 and
								// 34 to primaryWeapons[7]. Whichever of these stations is reached
								// first does the unlock.
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[9].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 12 && primaryWeapons[2].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[2].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 13 && shipUpgrades[0].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[0].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 14 && shipUpgrades[3].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[3].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 15 && primaryWeapons[5].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[5].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 16 && primaryWeapons[4].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[4].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 17 && primaryWeapons[7].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[7].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 18 && primaryWeapons[8].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[8].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 19 && primaryWeapons[9].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[9].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 20 && primaryWeapons[10].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[10].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 21 && primaryWeapons[11].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[11].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 22 && secondaryWeapons[0].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								secondaryWeapons[0].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 23 && secondaryWeapons[1].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								secondaryWeapons[1].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 24 && primaryWeapons[6].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[6].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 25 && secondaryWeapons[3].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								secondaryWeapons[3].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 26 && secondaryWeapons[4].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								secondaryWeapons[4].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 27 && shipUpgrades[8].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[8].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 28 && shipUpgrades[1].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[1].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 29 && shipUpgrades[7].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[7].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 30 && shipUpgrades[3].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[3].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 31 && shipUpgrades[4].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[4].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 32 && shipUpgrades[2].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[2].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 33 && shipUpgrades[6].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[6].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 34 && primaryWeapons[7].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[7].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 35 && primaryWeapons[1].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								primaryWeapons[1].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							else if(TriggerList[t].LinkedTo == 36 && shipUpgrades[9].Unlocked == false)
							{
								soundBank.PlayCue("incomingmessage");
								unlockedSchematicMessage = true;
								shipUpgrades[9].Unlocked = true;
								topMessageTimer.RestartTimer();
							}
							//change the level!
							if(TriggerList[t].LinkedTo == 50)
							{
								// Exit codes map to changingLevel as 50→2, 51→3, 52→4, 54→6, 55→7,
								// 56→8, 57→9 and 58→10. Holding Enter on the trigger starts the
								// fade once. levelChangePending stops later frames with Enter
								// still held from restarting the fade or changing the target.
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 2;}
							}
							if(TriggerList[t].LinkedTo == 51)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){StartScreenFade(10, 5500); changingLevel = 3; levelChangePending = true;}
							}
							if(TriggerList[t].LinkedTo == 52)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 4;}
							}
							if(TriggerList[t].LinkedTo == 54)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 6;}
							}
							if(TriggerList[t].LinkedTo == 55)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 7;}
							}
							if(TriggerList[t].LinkedTo == 56)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 8;}
							}
							if(TriggerList[t].LinkedTo == 57)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 9;}
							}
							if(TriggerList[t].LinkedTo == 58)
							{
								leaveLevel = true;
								if(keyboardState.IsKeyDown(Keys.Enter) && levelChangePending == false){levelChangePending = true; StartScreenFade(10, 5500); changingLevel = 10;}
							}
							
							//switches to open doors
							if(TriggerList[t].LinkedTo == 5 && leaveLevel == false)
							{
								// The switch opens two ImmobileList entries, at TileLinkedTo and
								// EffectLinkedTo, and overwrites the CollisionBoxList entry at
								// BoxLinkedTo with a new default Rect. Everything in this block
								// runs only while the tile door is still closed. The second cue is
								// chosen by whether currentLevel contains "station".
								if(ImmobileList[TriggerList[t].TileLinkedTo].DoorOpen == false)
								{
									soundBank.PlayCue("incomingmessage");
									if(currentLevel.Contains("station"))
									{
										soundBank.PlayCue("stationswitchflipped");
									}
									else
									{
										soundBank.PlayCue("mineswitchflipped");
									}
									topMessageTimer.RestartTimer();
									doorOpenedMessage = true;
									ImmobileList[TriggerList[t].TileLinkedTo].DoorOpen = true;
									ImmobileList[TriggerList[t].EffectLinkedTo].DoorOpen = true;
									CollisionBoxList[TriggerList[t].BoxLinkedTo] = new Rect();
								}

								// Flipping a switch while tutorial stage 4 is showing completes
								// the tutorial at once, without waiting for the 2500 ms timeout.
								if(atTutorialMessage4 == true && tutorialDone == false)
								{
									tutorialDone = true;
								}
							}

						}
						// Only one intersecting trigger is handled per call, so when triggers
						// overlap, the one with the lower index wins.
						break;
					}
					
				
			}
		}
		
		/// <summary>
		/// Projects the circle centre onto the segment, clamps the projection parameter t to the
		/// range 0 to 1 so the nearest point stays on the segment, and compares squared distances
		/// to avoid a square root. Example: with c=(5,3), r=3, p1=(0,0) and p2=(10,0), t is
		/// 50/100=0.5 and w=(5,0). Then d=(0,3) and dist2=9 ≤ 9, so the result is true. For a
		/// zero-length segment, t becomes 0/0, which is NaN, so every comparison fails and the
		/// result is false.
		/// </summary>
		private bool IntersectCircleSegment(Vector2 c, float r, Vector2 p1, Vector2 p2)
		{
		    Vector2 v = p2 - p1;
		    Vector2 u = c - p1;
		
		    float t = Vector2.Dot(u, v) / Vector2.Dot(v, v);
		
		    if (t < 0.0f)
		        t = 0.0f;
		    if (t > 1.0f)
		        t = 1.0f;
		
		    Vector2 w = p1 + t * v;
		
		    Vector2 d = c - w;
		    float dist2 = Vector2.Dot(d, d);
		
		    return dist2 <= r * r;
		}
		
		/// <summary>
		/// Returns the distance from PlayerOne to where the line hits a wall, or 777 when nothing
		/// is hit. It collects the first four collision boxes, in index order, whose
		/// GetIntersectionPoint gives an X other than 777. It then picks the one whose Pos lies
		/// nearest the player and recomputes the hit point on that box. The shared field
		/// shotIntersectPoint is left holding whatever point the method used last.
		/// </summary>
		public float GetRaySize(Line line)
		{
			// 777 marks an empty candidate slot. A distance of 10000 keeps an empty slot from ever
			// being the strict minimum while a filled slot is nearer.
			int closestBox = 777;
			int secondClosestBox = 777;
			int thirdClosestBox = 777;
			int fourthClosestBox = 777;
			
			float closestDistance = 10000;
			float secondClosestDistance = 10000;
			float thirdClosestDistance = 10000;
			float fourthClosestDistance = 10000;
			
			//set defaults as far as possible
			
			for(int t = 0; t < COLLISIONBOXAMOUNT; t++)
			{
				// shotIntersectPoint is overwritten for every box, so after the loop it holds the
				// result from the last box examined, not from the nearest one.
				shotIntersectPoint = line.GetIntersectionPoint(CollisionBoxList[t]);
				if(shotIntersectPoint.X != 777)
				{
					if(closestBox == 777)
					{
						closestBox = t;
					}
					else if(secondClosestBox == 777)
					{
						secondClosestBox = t;
					}
					else if(thirdClosestBox == 777)
					{
						thirdClosestBox = t;
					}
					else if(fourthClosestBox == 777)
					{
						fourthClosestBox = t;
						// The scan stops at the fourth hit, so boxes with higher indices are never
						// considered, even if they lie closer.
						break;
					}
				}
			}
			
			//set respective distance readings if one exists
			if(closestBox != 777){closestDistance = Vector2.Distance(CollisionBoxList[closestBox].Pos, PlayerOne.Position);}
			// Distances are measured from each box's Pos to the player, not from the hit point. A
			// large box whose Pos is far away can lose to a smaller box that the line hits later
			// along its path.
			if(secondClosestBox != 777){secondClosestDistance = Vector2.Distance(CollisionBoxList[secondClosestBox].Pos, PlayerOne.Position);}
			if(thirdClosestBox != 777){thirdClosestDistance = Vector2.Distance(CollisionBoxList[thirdClosestBox].Pos, PlayerOne.Position);}
			if(fourthClosestBox != 777){fourthClosestDistance = Vector2.Distance(CollisionBoxList[fourthClosestBox].Pos, PlayerOne.Position);}
			
			// Only a strict minimum is chosen. Example: if boxes 2 and 7 are hit at Pos distances
			// 120 and 40, box 7 wins. If two distances tie for the minimum, no branch runs and
			// shotIntersectPoint keeps its value from the loop. With no hits, all four distances
			// stay 10000, the last box checked was a miss, and the method returns 777.
			if(closestDistance < secondClosestDistance && closestDistance < thirdClosestDistance && closestDistance < fourthClosestDistance)
			{
				shotIntersectPoint = line.GetIntersectionPoint(CollisionBoxList[closestBox]);
			}
			else if(secondClosestDistance < closestDistance && secondClosestDistance < thirdClosestDistance && secondClosestDistance < fourthClosestDistance)
			{
				shotIntersectPoint = line.GetIntersectionPoint(CollisionBoxList[secondClosestBox]);
			}
			else if(thirdClosestDistance < closestDistance && thirdClosestDistance < secondClosestDistance && thirdClosestDistance < fourthClosestDistance)
			{
				shotIntersectPoint = line.GetIntersectionPoint(CollisionBoxList[thirdClosestBox]);
			}
			else if(fourthClosestDistance < closestDistance && fourthClosestDistance < secondClosestDistance && fourthClosestDistance < thirdClosestDistance)
			{
				shotIntersectPoint = line.GetIntersectionPoint(CollisionBoxList[fourthClosestBox]);
			}
			
			if(shotIntersectPoint.X != 777) //if there's a point anywhere in those ars, return distance
			{
				return Vector2.Distance(shotIntersectPoint, PlayerOne.Position);
			}
			else
			{
				return 777; //if not, return 777
			}
		}
		
		/// <summary>
		/// Edges that only touch count as not intersecting. For example, one.Bottom equal to
		/// two.Top returns false.
		/// </summary>
		protected bool RectIntersectsRect(Rect one, Rect two)
		{
			if(one.Bottom <= two.Top || one.Top >= two.Bottom || one.Right <= two.Left || one.Left >= two.Right)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Deals the player's SecondaryDamage in a radius-75 circle around the secondary
		/// projectile, then deactivates it and starts an explosion animation at its position. Enemy
		/// slots whose ref is 777 are skipped.
		/// </summary>
		protected void ExplodeMissileMine()
		{
			Circle secondaryBoundsExplosion = new Circle(75, p1Secondary.Position);
			soundBank.PlayCue("rocketexplosion");

			for(int e = 0; e < ENEMYACTIVEAMOUNT; e++)
			{
				if(enemiesActiveRefs[e] != 777) //no invalid indexing pls
				{
					if(secondaryBoundsExplosion.GetIntersectsCircle(enemyActiveBounds[e]) && p1Secondary.Active == true)
					{
						//shields take damage
						if(enemiesActive[e].Shields >= PlayerOne.SecondaryDamage)
						{
							// Shields absorb damage first. Example: with Shields 10 and
							// SecondaryDamage 25, the next branch takes 15 from Armor and sets
							// Shields to 0.
							EnemyList[enemiesActiveRefs[e]].Shields -= PlayerOne.SecondaryDamage;
						}
						//shields are dead, armor take damage
						else if(enemiesActive[e].Shields < PlayerOne.SecondaryDamage)
						{
							EnemyList[enemiesActiveRefs[e]].Armor -= PlayerOne.SecondaryDamage - EnemyList[enemiesActiveRefs[e]].Shields;
							EnemyList[enemiesActiveRefs[e]].Shields = 0;
						}
						
						// The shield flash and the last-hit record happen only if the enemy still
						// has shields after the blast.
						if(enemiesActive[e].Shields > 0)
						{
							lastP1ProjectileCollision = enemiesActiveRefs[e];
							EnemyList[enemiesActiveRefs[e]].ShieldFlash.RestartTimer();
						}
					}
					// This armor check runs for every valid enemy slot, not only those inside the
					// blast, so any active enemy already at zero armor is exploded here as well. A
					// mine kill also counts toward the player's mine-kill counter.
					if(enemiesActive[e].Armor <= 0 && enemiesActive[e].ObjectActive == true)
					{
						ExplodeEnemy(enemiesActiveRefs[e]); //pass id
						
						if (PlayerOne.SecondaryWeapon == "Mine")
						{
							PlayerOne.AchEnemiesKilledWithOneMine++;
						}
					}
				}
			}
			// Clearing Active after the loop limits the blast to a single call. Later calls, and
			// the intersection test above, see the secondary as inactive.
			p1RocketFired = false;
			p1Secondary.Active = false;
			//explosion animation start
			oneShotAnimations[(int)oneShotAnimationIndex].Start(p1Secondary.Position, missilemine_explosion, new Timer(), 16, 0, 1.25f, Color.White);
			// oneShotAnimations is used as a ring of 12 slots, 0 to 11. After slot 11 the index
			// wraps to 0, so a thirteenth animation reuses the oldest slot.
			if(oneShotAnimationIndex < 11)
			{
				oneShotAnimationIndex++;
			}
			else
			{
				oneShotAnimationIndex = 0;
			}
		}

		


		
		/// <summary>
		/// Uses strict comparisons, so points on the edge count as outside. Example: with position
		/// (0,0) and width 10, x=0 and x=10 give false, while x=5 gives true when y is also inside.
		/// </summary>
		protected bool GetIsPointInsideRect(float x, float y, Vector2 position, float width, float height)
		{
			if(x > position.X && x < position.X + width && y > position.Y && y < position.Y + height)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		

		/// <summary>
		/// Same strict edge rule as the float overload, taking the point as a Vector2.
		/// </summary>
		protected bool GetIsPointInsideRect(Vector2 pointposition, Vector2 position, float width, float height)
		{
			if(pointposition.X > position.X && pointposition.X < position.X + width && pointposition.Y > position.Y && pointposition.Y < position.Y + height)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        
		protected bool GetIsPointInsideCircle(Vector2 pointposition, Circle bounds)
		{
			// Approximates point-in-circle by testing a 3-by-3 Rect built at the point against the
			// circle. A point lying just outside the radius can still report true.
			Rect dummypoint = new Rect(pointposition, 3, 3); //3px box, trick
			
			if(bounds.GetIntersectsRectangle(dummypoint))
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Returns true as soon as the active secondary's position lies strictly inside any
		/// collision box. While scanning, it also clears p1RocketFired for a non-mine secondary
		/// that has left screenRect.
		/// </summary>
		protected bool GetIsP1SecondaryColliding()
		{
			for(int i = 0; i < COLLISIONBOXAMOUNT; i++)
			{
				//Stops missiles from disappearing because they're announcing "i'm close to an edge!"
				if(PlayerOne.SecondaryWeapon != "Mine" && p1Secondary.Active && screenRect.Contains(p1Secondary.Position) == false)
				{
					p1RocketFired = false;
				}
				
	            // An inactive secondary never collides, so after ExplodeMissileMine clears Active,
	            // this returns false.
	            if(p1Secondary.Active == true && GetIsPointInsideRect(p1Secondary.Position, CollisionBoxList[i].Pos, CollisionBoxList[i].Width, CollisionBoxList[i].Height))
	            {
	            	return true;
	            }
			}
			
			return false;
		}
		
		/// <summary>
		/// Checks each enemy slot in index order and stores the EnemyList index of the first hit in
		/// lastP1SecondaryCollision. Missiles need their position inside the enemy bounds through
		/// the 3px approximation. A mine triggers by proximity, when a radius-30 circle around it
		/// meets the enemy's bounds.
		/// </summary>
		protected bool GetIsP1SecondaryCollidingCircle()
		{
			for(int i = 0; i < ENEMYACTIVEAMOUNT; i++)
			{
				if(PlayerOne.SecondaryWeapon != "Mine")
				{
		            if(p1Secondary.Active == true && GetIsPointInsideCircle(p1Secondary.Position, enemyActiveBounds[i]) && enemiesActive[i].ObjectActive == true)
		            {
		            
		            	lastP1SecondaryCollision = enemiesActiveRefs[i];
		                return true;
		            }
				}
				else if(PlayerOne.SecondaryWeapon == "Mine")
				{
		            if(p1Secondary.Active == true && enemyActiveBounds[i].GetIntersectsCircle(new Circle(30, p1Secondary.Position)) && enemiesActive[i].ObjectActive == true)
		            {
		            	lastP1SecondaryCollision = enemiesActiveRefs[i];
		                return true;
		            }
				}
				
			}
			return false;
		}

		/// <summary>
		/// Returns the index of the first active enemy projectile whose radius-8 circle touches any
		/// collision box, or 777 if none. Only one projectile is reported per call, so other
		/// projectiles hitting walls wait for later calls.
		/// </summary>
		protected int GetAreEnemyProjectilesColliding()
		{
			for(int e = 0; e < ENEMYPROJECTILEAMOUNT; e++)
			{
				
				for(int t = 0; t < COLLISIONBOXAMOUNT; t++)
				{
					Circle projectile = new Circle(8, enemyProjectiles[e].Position);
					if(enemyProjectiles[e].Active && projectile.GetIntersectsRectangle(CollisionBoxList[t]))
					{
						return e;
					}
				}
			}
			return 777;
		}
		
		/// <summary>
		/// Returns the first active enemy projectile whose position falls inside the player's
		/// bounds, using the 3px point test. It returns 777 if none does, or whenever p1Destroyed
		/// is set.
		/// </summary>
		protected int GetAreEnemyProjectilesCollidingP1()
		{
			for(int e = 0; e < ENEMYPROJECTILEAMOUNT; e++)
			{
				if(enemyProjectiles[e].Active && GetIsPointInsideCircle(enemyProjectiles[e].Position, playerOneBounds) && p1Destroyed == false)
				{
					return e;
				}
			}
			return 777;
		}
		
		/// <summary>
		/// Consumes the indices in enemyProjectileHittingWall and enemyProjectileHittingPlayer,
		/// where 777 means no hit. Each hit projectile is deactivated, and an impact animation is
		/// chosen by its Graphic. A hit on the player also applies damage to shields and then
		/// armor.
		/// </summary>
		protected void CollisionResponseEnemyProjectile()
		{

				if(enemyProjectileHittingWall != 777)
				{
					enemyProjectiles[enemyProjectileHittingWall].Active = false;
					
				// bullet and bolt1 share projectile_impact. acid_impact[0] and acid_impact[1] both
				// play acid_impact, differing only in the argument before the colour (1 versus 2).
				// Any other graphic gets no animation.
				if(enemyProjectiles[enemyProjectileHittingWall].Graphic == bullet || enemyProjectiles[enemyProjectileHittingWall].Graphic == bolt1)
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingWall].Position, projectile_impact, new Timer(), 30, 0, 1, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				else if(enemyProjectiles[enemyProjectileHittingWall].Graphic == acid_impact[0])
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingWall].Position, acid_impact, new Timer(), 30, 0, 1, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				else if(enemyProjectiles[enemyProjectileHittingWall].Graphic == acid_impact[1])
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingWall].Position, acid_impact, new Timer(), 30, 0, 2, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				}
				if(enemyProjectileHittingPlayer != 777)
				{
					enemyProjectiles[enemyProjectileHittingPlayer].Active = false;

				if(enemyProjectiles[enemyProjectileHittingPlayer].Graphic == bullet || enemyProjectiles[enemyProjectileHittingPlayer].Graphic == bolt1)
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingPlayer].Position, projectile_impact, new Timer(), 30, 0, 1, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				else if(enemyProjectiles[enemyProjectileHittingPlayer].Graphic == acid_impact[0])
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingPlayer].Position, acid_impact, new Timer(), 30, 0, 1, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				else if(enemyProjectiles[enemyProjectileHittingPlayer].Graphic == acid_impact[1])
				{
					oneShotAnimations[(int)oneShotAnimationIndex].Start(enemyProjectiles[enemyProjectileHittingPlayer].Position, acid_impact, new Timer(), 30, 0, 2, Color.White);
					if(oneShotAnimationIndex < 11)
					{
						oneShotAnimationIndex++;
					}
					else
					{
						oneShotAnimationIndex = 0;
					}
				}
				
					// Every hit on the player restarts the shield recharge delay, even when the
					// shields are already depleted.
					p1ShieldRechargeTimer.RestartTimer();
					
					// 0.1f stands for depleted shields. Comparing against it exactly suppresses
					// the shield sound and flash once the shields are down.
					if(PlayerOne.Shields != 0.1f)
					{
						soundBank.PlayCue("playershieldhit");
						p1ShieldFlash = true;
						p1ShieldFlashTimer.RestartTimer();
					}
					
					//player shields havent been depleted, take off from shields
					if(PlayerOne.Shields > enemyProjectiles[enemyProjectileHittingPlayer].Damage)
					{
						PlayerOne.Shields -= enemyProjectiles[enemyProjectileHittingPlayer].Damage;
					}
					//player shields have been depleted, take the rest off from armor, set shields to dummy value
					else if(PlayerOne.Shields <= enemyProjectiles[enemyProjectileHittingPlayer].Damage)
					{
						PlayerOne.AchTakenDamage = true;
						soundBank.PlayCue("playerarmorhitswall1");
						PlayerOne.Armor -= enemyProjectiles[enemyProjectileHittingPlayer].Damage - PlayerOne.Shields;
						PlayerOne.Shields = 0.1f; //0.1 to avoid all the player shield sounds going off
						
						
						// The hull tint grows as armor falls. Example: with Armor 25 and MaxArmor
						// 100, (1 - 0.25) * 255 = 191.25, which casts to 191. It is recomputed
						// only on armor hits.
						p1HullRed = (byte)((1 - (PlayerOne.Armor / PlayerOne.MaxArmor)) * 255);
					}
					//see if armor's dead too while were at it
					if(PlayerOne.Armor <= 0)
					{
						ExplodePlayerOne();
					}
				}
			
		}
		
		/// <summary>
		/// Tests each active player projectile against walls, then against enemies, and finally
		/// checks the secondary weapon. Every test uses a look-ahead point VELOCITYCOMPENSATE units
		/// along the projectile's direction of travel.
		/// </summary>
		protected void CollisionResponseProjectile()
		{
			for(int p = 0; p < P1PROJECTILEAMOUNT; p++)
			{
				if(p1Projectiles[p].Active)
				{
					
					// The velocity is normalised only when non-zero. A zero vector would normalise
					// to NaN, so a stationary projectile looks ahead by zero instead.
					Vector2 positionForVelocity = new Vector2(p1Projectiles[p].Velocity.X, p1Projectiles[p].Velocity.Y);
					if(positionForVelocity != Vector2.Zero)
					{
						positionForVelocity.Normalize();
					}
					
					for(int c = 0; c < COLLISIONBOXAMOUNT; c++)
					{
						if(GetIsPointInsideRect(p1Projectiles[p].Position + (positionForVelocity * VELOCITYCOMPENSATE), CollisionBoxList[c].Pos, CollisionBoxList[c].Width, CollisionBoxList[c].Height)) //check for projectile bullet -> collision box (wall for explosion)
						{
						
							p1Projectiles[p].Active = false;

							// A wall hit always deactivates the projectile, but the sound and
							// impact animation play only if the look-ahead point is on screen and
							// the firing behaviour is neither sniper nor pulse.
							if(screenRect.Contains(p1Projectiles[p].Position + (positionForVelocity * VELOCITYCOMPENSATE))
								&& PlayerOne.PrimaryFiringBehavior != "sniper"
								&& PlayerOne.PrimaryFiringBehavior != "pulse") 
							{
								soundBank.PlayCue("surfacehit");
								oneShotAnimations[(int)oneShotAnimationIndex].Start((p1Projectiles[p].Position + (positionForVelocity * VELOCITYCOMPENSATE)), projectile_impact, new Timer(), 30, 0, 1, Color.White);
								if(oneShotAnimationIndex < 11)
								{
									oneShotAnimationIndex++;
								}
								else
								{
									oneShotAnimationIndex = 0;
								}
							}
						}

					}
					// Projectiles with the sniper or pulse firing behaviour never reach this enemy
					// loop.
					if(PlayerOne.PrimaryFiringBehavior != "sniper" 
						&& PlayerOne.PrimaryFiringBehavior != "pulse")
					{
						for(int i = 0; i < ENEMYACTIVEAMOUNT; i++)
						{
							
							// Requiring p1Projectiles[p].Active means a projectile already stopped
							// by a wall in this call, or by an earlier enemy, cannot hit another
							// enemy.
							if(GetIsPointInsideCircle(p1Projectiles[p].Position + (positionForVelocity * VELOCITYCOMPENSATE), enemyActiveBounds[i]) && enemiesActive[i].ObjectActive == true && p1Projectiles[p].Active) //if projectile-> radar circle boundsCircle
							{
								//see if in worldspace
								if(enemiesActiveRefs[i] != 777 && GetIsPointInsideRect(p1Projectiles[p].Position, screenRect.Pos, screenRect.Width, screenRect.Height))
								{

									// The enemy's velocity is set to a unit vector pointing from
									// the enemy toward the player, replacing its previous
									// velocity.
									Vector2 subtractor = PlayerOne.Position - EnemyList[enemiesActiveRefs[i]].Position;
									if(subtractor != Vector2.Zero)
									{
										subtractor.Normalize();
									}
									
									EnemyList[enemiesActiveRefs[i]].Velocity = subtractor;
									
									int pulseBonus = 0;
			
									// Within 1000 ms of a p1DamageBonusTimer restart, the bonus
									// equals PrimaryDamage, doubling the hit. Example: 10 damage
									// becomes 20, so an enemy with 15 shields loses 5 armor and
									// drops to 0 shields.
									if(p1DamageBonusTimer.TimeElapsed < 1000)
									{
										
										pulseBonus = PlayerOne.PrimaryDamage;
										
									}
									
									//shields take damage
									if(EnemyList[enemiesActiveRefs[i]].Shields >= PlayerOne.PrimaryDamage + pulseBonus)
									{
										
										lastP1ProjectileCollision = enemiesActiveRefs[i];
										EnemyList[enemiesActiveRefs[i]].ShieldFlash.RestartTimer();
										
										soundBank.PlayCue("enemyshieldhit");
										
										EnemyList[enemiesActiveRefs[i]].Shields -= (PlayerOne.PrimaryDamage + pulseBonus);
									}
									//shields are dead, armor take damage
									else if(EnemyList[enemiesActiveRefs[i]].Shields < (PlayerOne.PrimaryDamage + pulseBonus))
									{
										soundBank.PlayCue("mechanicalhit");
										
										EnemyList[enemiesActiveRefs[i]].Armor -= (PlayerOne.PrimaryDamage + pulseBonus) - EnemyList[enemiesActiveRefs[i]].Shields;
										EnemyList[enemiesActiveRefs[i]].Shields = 0;
									}
									
									// The kill check runs right after damage, so an enemy is
									// exploded by the same projectile that drains its armor.
									if(EnemyList[enemiesActiveRefs[i]].Armor <= 0)
									{
										ExplodeEnemy(enemiesActiveRefs[i]);
									}
									
									// Counts one hit per enemy struck. A projectile is deactivated
									// just below, so it can count at most once.
									PlayerOne.AchShotsHit++;
								
									p1Projectiles[p].Active = false;

									oneShotAnimations[(int)oneShotAnimationIndex].Start(p1Projectiles[p].Position + (positionForVelocity * VELOCITYCOMPENSATE), projectile_impact, new Timer(), 20, 0, 1, Color.White);
									if(oneShotAnimationIndex < 11)
									{
										oneShotAnimationIndex++;
									}
									else
									{
										oneShotAnimationIndex = 0;
									}

								}
							}
						}
					}
				}
			}


			//MISSILES
			if(GetIsP1SecondaryColliding())
			{
				// A wall hit is checked before an enemy hit. If the wall check explodes the
				// secondary, it becomes inactive and the enemy check below returns false, so at
				// most one explosion happens per call.
				ExplodeMissileMine();
			}
			
			// Reached only when the secondary is still active. It explodes on contact with an
			// enemy, or within 30 units of one for a mine.
			if(GetIsP1SecondaryCollidingCircle())
			{
				ExplodeMissileMine();
			}
		}

		

		#endregion

	}// Game1
}// Core_Fighter
