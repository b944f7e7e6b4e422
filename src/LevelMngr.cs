/*
 * Sets up the chosen level when the scene starts, then checks its win conditions every frame.
 * Start turns the stored robot choice into a missile count and activates the level's child object,
 * using the zero-based index in UHInfiniteLevelSelector.currentlevelvalue. It moves the player
 * object to the matching spawn child and, from level 3 on, sets the enemy target and raises
 * GPButtonsMang.confirmation. Update compares totalenemy with the static die_enemy, and
 * totalbuildingdestroy with Destroying_building; Start zeroes both counters. A match either calls
 * G_M.taskcomplete once or, after a one-second Invoke, runs Waitfordestroy, which shows the
 * objective dialog and activates the boss for levels 5, 10, 15 and 20.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class LevelMngr : MonoBehaviour
{
	public GameObject levels;
	public GameObject DrwaoCar;
	public GameObject Car_Robot_Obj;
	public GameObject CarPositions;
	public GameObject Shootingtarget;
	public static bool istransformed;
	public Game_Manager G_M;
	/// <summary>
	/// Enemy count that Update waits for die_enemy to reach; Start sets it from level 3 on and
	/// leaves it untouched on levels 1 and 2.
	/// </summary>
	public int totalenemy;
	public static int die_enemy;
	public bool isdeath;
	public bool isdestroy;
	/// <summary>
	/// Static and never reset in Start; Start sets it to 1 only on levels 5, 10, 15 and 20.
	/// </summary>
	public static int totalbuildingdestroy;
	public static int Destroying_building;
	/// <summary>
	/// Waitfordestroy uses entries 0 to 3 for levels 5, 10, 15 and 20, so at least four are needed.
	/// </summary>
	public GameObject[] BossRobo;
	public GameObject[] AllRobos;
	public bl_MiniMap blm;
	public GameObject ObjectiveDialog;
	public Text Objectivetext;
	public string[] Objective_text;
	public Text TotalMissileforlevels;
	/// <summary>
	/// Static so Update reads it every frame; Start derives it from the Robot pref, and a pref
	/// outside 1 to 4 keeps the previous static value.
	/// </summary>
	public static int Missileforlevels;
	public GameObject MissileBtn;
	private void Start()
	{
		LevelMngr.die_enemy = 0;
		LevelMngr.Destroying_building = 0;
		UnityEngine.Debug.Log("helo i am the level......." + UHInfiniteLevelSelector.currentlevelvalue);
		// Robot 1 gives 0 missiles, 2 gives 3, 3 gives 5 and 4 gives 10.
		if (PlayerPrefs.GetInt("Robot") == 1)
		{
			LevelMngr.Missileforlevels = 0;
		}
		else
		{
			if (PlayerPrefs.GetInt("Robot") == 2)
			{
				LevelMngr.Missileforlevels = 3;
			}
			else
			{
				if (PlayerPrefs.GetInt("Robot") == 3)
				{
					LevelMngr.Missileforlevels = 5;
				}
				else
				{
					if (PlayerPrefs.GetInt("Robot") == 4)
					{
						LevelMngr.Missileforlevels = 10;
					}
				}
			}
		}
		// On level 1 no robot is activated; on any other level Robot must be between 1 and
		// AllRobos.Length, because the pref minus one is the index.
		if (UHInfiniteLevelSelector.currentlevelvalue + 1 != 1)
		{
			this.AllRobos[PlayerPrefs.GetInt("Robot") - 1].SetActive(true);
		}
		// Replaces whatever was assigned in the Inspector with the object tagged MainParent, which
		// the later position assignments move.
		this.Car_Robot_Obj = GameObject.FindGameObjectWithTag("MainParent");
		// The index is zero-based, so a currentlevelvalue of 4 activates the fifth child, which is
		// level 5.
		this.levels.transform.GetChild(UHInfiniteLevelSelector.currentlevelvalue).gameObject.SetActive(true);
		if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 1)
		{
			// Level 1 moves DrwaoCar rather than Car_Robot_Obj.
			this.DrwaoCar.transform.position = this.CarPositions.transform.GetChild(UHInfiniteLevelSelector.currentlevelvalue).transform.position;
		}
		else
		{
			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 2)
			{
				this.Car_Robot_Obj.transform.position = this.CarPositions.transform.GetChild(UHInfiniteLevelSelector.currentlevelvalue).transform.position;
				this.Shootingtarget.SetActive(true);
			}
			else
			{
				if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 3)
				{
					// Every level from 3 to 20 sets confirmation, which lets Update start its
					// checks, along with its own enemy target.
					this.totalenemy = 3;
					GPButtonsMang.confirmation = true;
					UnityEngine.Debug.Log("Helo i am the level 2");
				}
				else
				{
					if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 4)
					{
						GPButtonsMang.confirmation = true;
						this.totalenemy = 4;
					}
					else
					{
						if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 5)
						{
							GPButtonsMang.confirmation = true;
							// On the boss levels the target is one enemy plus one building.
							LevelMngr.totalbuildingdestroy = 1;
							this.totalenemy = 1;
						}
						else
						{
							if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 6)
							{
								GPButtonsMang.confirmation = true;
								this.totalenemy = 6;
							}
							else
							{
								if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 7)
								{
									GPButtonsMang.confirmation = true;
									this.totalenemy = 6;
								}
								else
								{
									if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 8)
									{
										GPButtonsMang.confirmation = true;
										this.totalenemy = 5;
									}
									else
									{
										if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 9)
										{
											GPButtonsMang.confirmation = true;
											this.totalenemy = 4;
										}
										else
										{
											if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 10)
											{
												GPButtonsMang.confirmation = true;
												LevelMngr.totalbuildingdestroy = 1;
												this.totalenemy = 1;
											}
											else
											{
												if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 11)
												{
													GPButtonsMang.confirmation = true;
													this.totalenemy = 7;
												}
												else
												{
													if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 12)
													{
														GPButtonsMang.confirmation = true;
														this.totalenemy = 7;
													}
													else
													{
														if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 13)
														{
															GPButtonsMang.confirmation = true;
															this.totalenemy = 9;
														}
														else
														{
															if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 14)
															{
																GPButtonsMang.confirmation = true;
																this.totalenemy = 4;
															}
															else
															{
																if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 15)
																{
																	GPButtonsMang.confirmation = true;
																	LevelMngr.totalbuildingdestroy = 1;
																	this.totalenemy = 1;
																}
																else
																{
																	if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 16)
																	{
																		GPButtonsMang.confirmation = true;
																		this.totalenemy = 4;
																	}
																	else
																	{
																		if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 17)
																		{
																			GPButtonsMang.confirmation = true;
																			this.totalenemy = 6;
																		}
																		else
																		{
																			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 18)
																			{
																				GPButtonsMang.confirmation = true;
																				this.totalenemy = 5;
																			}
																			else
																			{
																				if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 19)
																				{
																					GPButtonsMang.confirmation = true;
																					this.totalenemy = 7;
																				}
																				else
																				{
																					if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 20)
																					{
																						GPButtonsMang.confirmation = true;
																						LevelMngr.totalbuildingdestroy = 1;
																						this.totalenemy = 1;
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// This runs for every level from 3 up, including any beyond 20, so CarPositions
				// needs a child for each of those indices.
				this.Car_Robot_Obj.transform.position = this.CarPositions.transform.GetChild(UHInfiniteLevelSelector.currentlevelvalue).transform.position;
			}
		}
	}
	private void Update()
	{
		// Only hides the button; nothing here shows it again once the count is 0.
		if (LevelMngr.Missileforlevels == 0)
		{
			this.MissileBtn.SetActive(false);
		}
		this.TotalMissileforlevels.text = LevelMngr.Missileforlevels.ToString();
		// Levels 1 and 2 never reach the win checks, and the others wait until confirmation is
		// set.
		if (UHInfiniteLevelSelector.currentlevelvalue + 1 != 1 && UHInfiniteLevelSelector.currentlevelvalue + 1 != 2 && GPButtonsMang.confirmation)
		{
			MonoBehaviour.print("TOTAL ENEMY " + this.totalenemy + "== Die Enemy: " + LevelMngr.die_enemy + ", ISDead: " + this.isdeath);
			// isdeath latches so taskcomplete fires once; on level 3 it fires on the frame
			// die_enemy reaches 3.
			if (this.totalenemy == LevelMngr.die_enemy && !this.isdeath)
			{
				this.isdeath = true;
				this.G_M.taskcomplete();
				UnityEngine.Debug.Log("Helo level  taskcomplete");
				UnityEngine.Debug.Log("current value is" + UHInfiniteLevelSelector.currentlevelvalue);
			}
			MonoBehaviour.print("Total Building Destroy  " + LevelMngr.totalbuildingdestroy + "== Destroying_building: " + LevelMngr.Destroying_building + ", isdestroy: " + this.isdestroy + "Ismissilecountcomplete" + raycastscript.Ismissilecountcomplete);
			// isdestroy latches this too, and the dialog appears through Invoke one second later
			// rather than on this frame.
			if (LevelMngr.totalbuildingdestroy == LevelMngr.Destroying_building && !this.isdestroy && raycastscript.Ismissilecountcomplete)
			{
				UnityEngine.Debug.Log("Helo level 5 here");
				this.isdestroy = true;
				base.Invoke("Waitfordestroy", 1f);
			}
		}
	}
	/// <summary>
	/// Forwards to G_M.transformcartorobo with no checks of its own.
	/// </summary>
	public void transformationcartoRobot()
	{
		this.G_M.transformcartorobo();
	}
	/// <summary>
	/// Runs through the Invoke in Update; it always shows the first Objective_text entry, whatever
	/// the level.
	/// </summary>
	public void Waitfordestroy()
	{
		UnityEngine.Object.Destroy(GameObject.Find("Item[Button] 9(Clone)"));
		this.ObjectiveDialog.SetActive(true);
		this.Objectivetext.text = this.Objective_text[0];
		// currentlevelvalue 9 is level 10 and activates BossRobo[1]; other levels activate no
		// boss.
		if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 5)
		{
			this.BossRobo[0].SetActive(true);
		}
		else
		{
			if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 10)
			{
				this.BossRobo[1].SetActive(true);
			}
			else
			{
				if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 15)
				{
					this.BossRobo[2].SetActive(true);
				}
				else
				{
					if (UHInfiniteLevelSelector.currentlevelvalue + 1 == 20)
					{
						this.BossRobo[3].SetActive(true);
					}
				}
			}
		}
	}
}
