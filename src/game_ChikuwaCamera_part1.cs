/*
 * Reads single-finger touch strokes each frame to score the special eating gestures, and drives
 * the bite animation of the camera's look target and the chikuwa objects. LateUpdate first
 * compares the current touch with the previous frame's touch and classifies the movement according
 * to EatCountGUI.spGameModeNo: back-and-forth swipes, diagonal swipes, taps or four-direction
 * circles. It adds the distance to EatCountGUI.step_stroke and counts completed gestures, and
 * eat_reset scores a bite once enough stroke and gestures have built up. LateUpdate then advances
 * the bite sequence chosen by the static mainCase: it moves look_target, swaps which chikuwa and
 * banana objects are shown, and turns drags into look_target offsets and chikuwaMoveValue. Most
 * state is shared through static fields of EatCountGUI and of this class.
 */
using UnityEngine;

public class game_ChikuwaCamera_part1 : MonoBehaviour {

	/// <summary>
	/// Approximations of π/180 and 180/π, used by the angle helpers to convert between degrees and
	/// radians.
	/// </summary>
	private float _DEG_TO_RAD = 0.017453f;
	private float _RAD_TO_DEG = 57.29577f;
	
	public GameObject look_target; 
	public GameObject chikuwa_target;
	public GameObject chikuwa2;
	public GameObject chikuwa_atari;
	public GameObject chikuwa3;
	public GameObject chikuwa3_atari;
	public GameObject chikuwa33;
	public GameObject banana;
	public GameObject chikuwa22;
	public GameObject banana2;
	
	/// <summary>
	/// Drag target for look_target during the bite; it is set to lastPos while look_target sinks,
	/// then grows with each frame's drag in pakuFlag phase 2.
	/// </summary>
	private Vector3 targetPos = new Vector3(0, 0, 0);
	/// <summary>
	/// Saved world pose of chikuwa2, together with chikuwa2Rote; it is restored every frame of the
	/// downward bite so chikuwa2 stays fixed while look_target moves.
	/// </summary>
	private Vector3 chikuwa2Point = Vector3.zero;
	/// <summary>
	/// Static so other scripts can set it; LateUpdate only clears it.
	/// </summary>
	public static bool cameraResetFlag;
	/// <summary>
	/// Rest position of look_target, taken in Start and in mainCase 0 or 2; look_target is snapped
	/// back here when playMode is 2 and on every frame of pakuFlag phase 2.
	/// </summary>
	private Vector3 reset_targetPos = new Vector3(0, 0, 0);
	private Vector3 lastPos;
	/// <summary>
	/// Phase of the bite inside mainCase 1: 1 moves look_target down, 2 shows the bitten objects
	/// and handles drags.
	/// </summary>
	private int pakuFlag=0;
	
	private Quaternion chikuwa2Rote;
	
	/// <summary>
	/// Touch from the previous single-touch frame; every stroke direction is found by comparing it
	/// with touch0.
	/// </summary>
	private Touch touchBefore0;
	private Touch touchBefore1;
	private Touch touch0;
	private Touch touch1;
	
	/// <summary>
	/// Directions of the circle gesture in modes 2 and 3, coded 0 up, 1 right, 2 down, 3 left; only
	/// slots 0 to 2 are written, because the fourth turn sets the loop flags instead.
	/// </summary>
	private int[] en_way = new int[4];
	/// <summary>
	/// Number of turns recorded so far; reaching 4 means a full circle, which is handled and reset
	/// after the direction checks.
	/// </summary>
	private int en_count;
	
	private float mpBefore0;
	private float mpBefore1;
	
	public AudioClip eat_se;
	
	void LateUpdate ()
	{
		// deltaPosition stays zero unless exactly one finger is down and no DeviceMenu icon is
		// hovered, so the drag handling further down does nothing on other frames.
		deltaPosition = Vector2.zero;
		int touchCount;
		touchCount = Input.touchCount;

		if (cameraResetFlag == true) {
			cameraResetFlag = false;
		}

		// While either DeviceMenu icon is hovered, touches are neither scored nor copied into
		// touchBefore0, and step_ok_flag is not re-armed.
		if(!DeviceMenu.iconHover && !DeviceMenu.iconHover2){
		if(touchCount == 1){
			// debug_str holds the last frame's direction; it is moved to debug_str_before and
			// cleared, so the back-and-forth modes compare only consecutive Moved frames.
			EatCountGUI.debug_str_before = EatCountGUI.debug_str;
			EatCountGUI.debug_str = string.Empty;
			touch0 = Input.GetTouch(0);
			deltaPosition = touch0.deltaPosition;
			
			
			if(EatCountGUI.spGameModeFlag){
				// Circle modes: a stroke is classified by its larger axis; equal horizontal and
				// vertical movement, including none, records nothing.
				if((EatCountGUI.spGameModeNo == 2 || EatCountGUI.spGameModeNo == 3) && touch0.phase != TouchPhase.Began){
					float mp = Vector2.Distance(touchBefore0.position, touch0.position);
					if(Mathf.Abs(touchBefore0.position.x - touch0.position.x) > Mathf.Abs(touchBefore0.position.y - touch0.position.y)){
						if(touchBefore0.position.x - touch0.position.x > 0){
							EatCountGUI.debug_str2 = "left";
							EatCountGUI.step_stroke += mp * Time.deltaTime;
							
							// The first turn of a circle is stored as is; later turns that repeat
							// the last direction are skipped, so a long stroke in one direction
							// counts once.
							if(en_count == 0){
								en_way[0] = 3;
								en_count++;
							}else{
								// A turn that reverses the last direction, or in case 2 returns to
								// the first direction, restarts the circle and clears debug_str2
								// and both loop flags.
								if(en_way[en_count-1] != 3){
									switch(en_count){
									case 1:
										if(en_way[en_count-1] == 1){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else{
											// On the second turn the rotation sense is fixed: up
											// then left gives roop_right_or_left 2
											// (anticlockwise), down then left gives 1.
											en_way[en_count] = 3;
											if(en_way[en_count-1] == 0){
												EatCountGUI.roop_right_or_left = 2;
											}else{
												EatCountGUI.roop_right_or_left = 1;
											}
										}
										break;
									case 2:
										if(en_way[en_count-1] == 1){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else if(en_way[en_count-2] == 3){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else{
											en_way[en_count] = 3;
										}
										break;
									// The fourth turn completes the circle: the flag chosen by
									// roop_right_or_left is set, and en_count becomes 4 below.
									case 3:
										if(en_way[en_count-1] == 1){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else if(EatCountGUI.roop_right_or_left == 1){
											EatCountGUI.roop_right_flag = true;
											EatCountGUI.roop_left_flag = false;
										}else{
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = true;
										}				
										break;
									}
									if(en_count != 0){
										en_count++;
									}
								}
							}
														
						}else{
							EatCountGUI.debug_str2 = "right";
							EatCountGUI.step_stroke += mp * Time.deltaTime;
							
							if(en_count == 0){
								en_way[0] = 1;
								en_count++;
							}else{
								if(en_way[en_count-1] != 1){
									switch(en_count){
									case 1:
										if(en_way[en_count-1] == 3){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else{
											en_way[en_count] = 1;
											// Example: up stores en_way[0]=0; right stores
											// en_way[1]=1 and sets roop_right_or_left to 1; down
											// stores en_way[2]=2; left then sets roop_right_flag,
											// and en_count ends at 4.
											if(en_way[en_count-1] == 0){
												EatCountGUI.roop_right_or_left = 1;
											}else{
												EatCountGUI.roop_right_or_left = 2;
											}
										}
										
										break;
									case 2:
										if(en_way[en_count-1] == 3){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else if(en_way[en_count-2] == 1){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else{
											en_way[en_count] = 1;
										}
										break;
									case 3:
										if(en_way[en_count-1] == 3){
											en_count = 0;
											EatCountGUI.debug_str2 = string.Empty;
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = false;
										}else if(EatCountGUI.roop_right_or_left == 1){
											EatCountGUI.roop_right_flag = true;
											EatCountGUI.roop_left_flag = false;
										}else{
											EatCountGUI.roop_right_flag = false;
											EatCountGUI.roop_left_flag = true;
										}				
										break;
									}
									if(en_count != 0){
										en_count++;
									}
								}
							}
							
						}
					}else{
						// Vertical strokes use the same scheme, with up coded 0 and down coded 2.
						if(Mathf.Abs(touchBefore0.position.x - touch0.position.x) < Mathf.Abs(touchBefore0.position.y - touch0.position.y)){
							if(touchBefore0.position.y - touch0.position.y > 0){
								EatCountGUI.debug_str2 = "down";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							
								if(en_count == 0){
									en_way[0] = 2;
									en_count++;
								}else{
									if(en_way[en_count-1] != 2){
										switch(en_count){
										case 1:
											if(en_way[en_count-1] == 0){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else{
												en_way[en_count] = 2;
												// Right then down gives roop_right_or_left 1 and
												// left then down gives 2, matching the clockwise and
												// anticlockwise pairs of the horizontal branches.
												if(en_way[en_count-1] == 1){
													EatCountGUI.roop_right_or_left = 1;
												}else{
													EatCountGUI.roop_right_or_left = 2;
												}
											}
											break;
										case 2:
											if(en_way[en_count-1] == 0){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else if(en_way[en_count-2] == 2){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else{
												en_way[en_count] = 2;
											}
											break;
										case 3:
											if(en_way[en_count-1] == 0){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else if(EatCountGUI.roop_right_or_left == 1){
												EatCountGUI.roop_right_flag = true;
												EatCountGUI.roop_left_flag = false;
											}else{
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = true;
											}				
											break;
										}
										if(en_count != 0){
											en_count++;
										}	
									}
								}
								
							}else{
								EatCountGUI.debug_str2 = "up";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							
								if(en_count == 0){
									en_way[0] = 0;
									en_count++;
								}else{
									if(en_way[en_count-1] != 0){
										switch(en_count){
										case 1:
											if(en_way[en_count-1] == 2){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else{
												en_way[en_count] = 0;
												if(en_way[en_count-1] == 1){
													EatCountGUI.roop_right_or_left = 2;
												}else{
													EatCountGUI.roop_right_or_left = 1;
												}
											}
											break;
										case 2:
											if(en_way[en_count-1] == 2){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else if(en_way[en_count-2] == 0){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else{
												en_way[en_count] = 0;
											}
											break;
										case 3:
											if(en_way[en_count-1] == 2){
												en_count = 0;
												EatCountGUI.debug_str2 = string.Empty;
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = false;
											}else if(EatCountGUI.roop_right_or_left == 1){
												EatCountGUI.roop_right_flag = true;
												EatCountGUI.roop_left_flag = false;
											}else{
												EatCountGUI.roop_right_flag = false;
												EatCountGUI.roop_left_flag = true;
											}				
											break;
										}
										if(en_count != 0){
											en_count++;
										}
									}
								}
								
							}
						}
					}
					
					
					// After a full circle the counter restarts; mode 2 counts only loops with
					// roop_right_flag, mode 3 only loops with roop_left_flag, and the third
					// counted loop calls eat_reset.
					if(EatCountGUI.spGameModeFlag == true){
						if(en_count > 3){
							en_count = 0;
							EatCountGUI.roop_right_or_left = 0;
							
							
							if(EatCountGUI.spGameModeNo == 2){
								if(EatCountGUI.roop_right_flag == true){
									EatCountGUI.step_clear_count++;
									// eat_reset returns early while step_stroke is under 80 or
									// step_ok_flag is false, and it then leaves step_clear_count
									// as is, so each later loop calls it again.
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
							}else if(EatCountGUI.spGameModeNo == 3){
								if(EatCountGUI.roop_left_flag == true){
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
							}
						}
						
						// An empty debug_str2 here means the circle was broken this frame, so any
						// partly built circle is dropped.
						if(EatCountGUI.debug_str2 == string.Empty){
							EatCountGUI.roop_right_flag = false;
							EatCountGUI.roop_left_flag = false;
							en_count = 0;
							EatCountGUI.roop_right_or_left = 0;
						}	
					}
				}else if(EatCountGUI.spGameModeNo == 0 || EatCountGUI.spGameModeNo == 1){
					if(EatCountGUI.spGameModeFlag == true && touch0.phase == TouchPhase.Moved ){
						float mp = Vector2.Distance(touchBefore0.position, touch0.position);
						if(Mathf.Abs(touchBefore0.position.x - touch0.position.x) > Mathf.Abs(touchBefore0.position.y - touch0.position.y)){
							if(touchBefore0.position.x - touch0.position.x < 0){
								// Example in mode 1: a frame moving left followed by a frame
								// moving right adds one to step_clear_count, and the third such
								// reversal calls eat_reset.
								if(EatCountGUI.debug_str_before == "left" && EatCountGUI.spGameModeNo == 1){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								
								EatCountGUI.debug_str = "right";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}else{
								if(EatCountGUI.debug_str_before == "right" && EatCountGUI.spGameModeNo == 1){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								
								EatCountGUI.debug_str = "left";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}
						}else{
							if(Mathf.Abs(touchBefore0.position.x - touch0.position.x) < Mathf.Abs(touchBefore0.position.y - touch0.position.y)){
								if(touchBefore0.position.y - touch0.position.y < 0){
									if(EatCountGUI.debug_str_before == "down" && EatCountGUI.spGameModeNo == 0){
										EatCountGUI.move_rightleft_updown = 1;
										EatCountGUI.step_clear_count++;
										if(EatCountGUI.step_clear_count > 2){
											eat_reset();
										}
									}
									EatCountGUI.debug_str = "up";
									EatCountGUI.step_stroke += mp * Time.deltaTime;
								}else{
									if(EatCountGUI.debug_str_before == "up" && EatCountGUI.spGameModeNo == 0){
										EatCountGUI.move_rightleft_updown = 1;
										EatCountGUI.step_clear_count++;
										if(EatCountGUI.step_clear_count > 2){
											eat_reset();
										}
									}
									EatCountGUI.debug_str = "down";
									EatCountGUI.step_stroke += mp * Time.deltaTime;
								}
							}
						}	
					}
				}else if(EatCountGUI.spGameModeNo == 4){
					if(EatCountGUI.spGameModeFlag == true && touch0.phase == TouchPhase.Moved ){
						float mp = Vector2.Distance(touchBefore0.position, touch0.position);
						if(touch0.position.x > touchBefore0.position.x){
							if(touch0.position.y > touchBefore0.position.y){
								if(EatCountGUI.debug_str_before == "downleft"){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								EatCountGUI.debug_str = "upright";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}
						}
						
						if(touch0.position.x < touchBefore0.position.x){
							if(touch0.position.y < touchBefore0.position.y){
								if(EatCountGUI.debug_str_before == "upright"){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								EatCountGUI.debug_str = "downleft";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}
						}
						
						
					}
				}else if(EatCountGUI.spGameModeNo == 5){
					if(EatCountGUI.spGameModeFlag == true && touch0.phase == TouchPhase.Moved ){
						float mp = Vector2.Distance(touchBefore0.position, touch0.position);
						if(touch0.position.x < touchBefore0.position.x){
							if(touch0.position.y > touchBefore0.position.y){
								if(EatCountGUI.debug_str_before == "downright"){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								EatCountGUI.debug_str = "upleft";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}
						}
						
						if(touch0.position.x > touchBefore0.position.x){
							if(touch0.position.y < touchBefore0.position.y){
								if(EatCountGUI.debug_str_before == "upleft"){
									EatCountGUI.move_rightleft_updown = 2;
									EatCountGUI.step_clear_count++;
									if(EatCountGUI.step_clear_count > 2){
										eat_reset();
										
									}
								}
								EatCountGUI.debug_str = "downright";
								EatCountGUI.step_stroke += mp * Time.deltaTime;
							}
						}
						
						
					}
				}else if(EatCountGUI.spGameModeNo == 6){
					// Tap mode: each lifted finger counts one step and adds a fixed 400 *
					// deltaTime to step_stroke, about 6.7 at 60 fps, so about 12 taps reach the 80
					// that eat_reset needs; step_stroke is not cleared between taps in this mode.
					if(EatCountGUI.spGameModeFlag == true && touch0.phase == TouchPhase.Ended ){
						float mp = 400.0f;
						EatCountGUI.step_clear_count++;
						if(EatCountGUI.step_clear_count > 2){
							eat_reset();
							
						}
						EatCountGUI.debug_str = "renzoku";
						EatCountGUI.step_stroke += mp * Time.deltaTime;
					}
				}
				
				
				
			}
			
			// Saved after scoring so the next frame compares against this touch.
			touchBefore0 = touch0;
			
		}else if(touchCount >= 2){
			touch0 = Input.GetTouch(0);
			touch1 = Input.GetTouch(1);
			
			if(touchCount == 2){
				touchBefore0 = Input.GetTouch(0);
				touchBefore1 = Input.GetTouch(1);
			}
		}else{
			if(EatCountGUI.spGameModeNo != 6){
				EatCountGUI.step_stroke = 0;
			}
			EatCountGUI.step_ok_flag = true;
		}
		}
		
		// playMode 2 keeps look_target at its rest position and primes pakuFlag for the next bite,
		// skipping the mainCase switch.
		if(EatCountGUI.playMode == 2){
			look_target.transform.position = reset_targetPos;
			pakuFlag = 1;
		}else{
			// Within this class mainCase is only set to 0, in Start and in case 3.
			switch(mainCase){
			// Case 3 hides all chikuwa and banana objects, then shows the uneaten one for the
			// stage: chikuwa22 on stage 0, banana2 otherwise.
			case 3:
				mainCase = 0;
				chikuwa3.SetActive(false);
				chikuwa3_atari.SetActive(false);
				chikuwa33.SetActive(false);
				banana.SetActive(false);
				chikuwa22.SetActive(false);
				banana2.SetActive(false);
				if(stageMainNo == 0){
					chikuwa22.SetActive(true);
					banana2.SetActive(false);
				}else{
					chikuwa22.SetActive(false);
					banana2.SetActive(true);
				}
				break;
			// Cases 0 and 2 re-seat look_target on this object's transform and record it as the
			// rest pose for the next bite; they repeat every frame until mainCase changes.
			case 0:
			case 2:
				look_target.transform.position = transform.position;
				look_target.transform.rotation = transform.rotation;
				reset_targetPos = look_target.transform.position;
				
				lastPos = transform.position;
				
				chikuwa2Point = chikuwa2.transform.position;
				chikuwa2Rote = chikuwa2.transform.rotation;
				
				pakuFlag = 1;
				chikuwa2.SetActive(true);		
			
				break;
			case 1:
				if(pakuFlag == 1){
					// look_target sinks by 200 units per second; from Start's y of 6.445545 at 60
					// fps that is about 3.33 per frame, so y drops below -30 after 11 frames and
					// pakuFlag moves to 2.
					targetPos = new Vector3(0,-200.0f*Time.deltaTime,0);
					
					look_target.transform.position += targetPos;
					// lastPos is captured in case 0/2 and in Start, so the next bite's drag starts
					// from the rest pose.
					targetPos = lastPos;
					
					chikuwa2.transform.position = chikuwa2Point;
					chikuwa2.transform.rotation = chikuwa2Rote;
					if(look_target.transform.position.y < -30.0f){
						pakuFlag = 2;
					}
				}else if(pakuFlag == 2){
					chikuwa2.SetActive(false);
					chikuwa22.SetActive(false);
					banana2.SetActive(false);
					chikuwa3.SetActive(true);
					chikuwa3_atari.SetActive(true);
					if(stageMainNo == 0){
						chikuwa33.SetActive(true);
					}else{
						banana.SetActive(true);
					}

					// The pose is taken before chikuwa2 is moved, so chikuwa2Point and chikuwa2Rote keep its
					// pre-swap position.
					chikuwa2Point = chikuwa2.transform.position;
					chikuwa2Rote = chikuwa2.transform.rotation;
					
					
					// The normalized rows of chikuwa3's world-to-local matrix are its local axes
					// in world space; chikuwa2 is placed at their sum, which is (1, 1, 1) for an
					// identity rotation, and chikuwa3's position plays no part.
					Matrix4x4 worldToLocalMatrix = chikuwa3.transform.worldToLocalMatrix;
					Vector3 xAxis = new Vector3(
						worldToLocalMatrix.m00,
						worldToLocalMatrix.m01,
						worldToLocalMatrix.m02
					).normalized;
					Vector3 yAxis = new Vector3(
						worldToLocalMatrix.m10,
						worldToLocalMatrix.m11,
						worldToLocalMatrix.m12
					).normalized;
					Vector3 zAxis = new Vector3(
						worldToLocalMatrix.m20,
						worldToLocalMatrix.m21,
						worldToLocalMatrix.m22
					).normalized;
					
					chikuwa2.transform.position = xAxis*1.0f + yAxis*1.0f + zAxis * 1.0f;
					
					
					chikuwa2.transform.rotation = chikuwa3.transform.rotation;
					
					// chikuwaMoveValue is zeroed and look_target reset every frame, so both stay
					// at rest on any frame without a qualifying drag.
					chikuwaMoveValue = 0;
					look_target.transform.position = reset_targetPos;
					
					// Drags only count while step_ok_flag is set, so they stop once eat_reset
					// scores a bite.
					if(EatCountGUI.step_ok_flag == true){
						if(EatCountGUI.spGameModeNo == 6){
							// In tap mode a new touch gives a fixed push of -0.3.
							if(touch0.phase == TouchPhase.Began){
								chikuwaMoveValue = -0.3f;
							}
						}else if(EatCountGUI.spGameModeNo == 2){
							// Circle modes respond to drags while sp_flag is set, or while
							// debug_str2 is "right" in mode 2 or "left" in mode 3.
							if(EatCountGUI.sp_flag == true || EatCountGUI.debug_str2 == "right"){
								if(deltaPosition.x != 0 || deltaPosition.y != 0){
									// targetPos grows by the drag scaled by 700 * deltaTime plus 1
									// in y on each moving frame, so look_target drifts further and
									// upward the longer the drag lasts.
									targetPos = targetPos + new Vector3(deltaPosition.x * Time.deltaTime * 700.0f, deltaPosition.y * Time.deltaTime * 700.0f + 1, 0);
									look_target.transform.position = targetPos;
									// Example: sp_kosu_count 0, deltaTime 1/60 and |dx| + |dy| =
									// 30 give -(0.5 * 0.4 * 30 / 60) = -0.1; with sp_kosu_count 2
									// the same drag gives -0.5, clamped to -0.2.
									chikuwaMoveValue = -((0.5f + EatCountGUI.sp_kosu_count) * 0.4f * Time.deltaTime * (Mathf.Abs(deltaPosition.x) + Mathf.Abs(deltaPosition.y)));
									if(chikuwaMoveValue < -0.2f){
										chikuwaMoveValue = -0.2f;
									}
								}
							}
						}else if(EatCountGUI.spGameModeNo == 3){
							if(EatCountGUI.sp_flag == true || EatCountGUI.debug_str2 == "left"){
								if(deltaPosition.x != 0 || deltaPosition.y != 0){
									targetPos = targetPos + new Vector3(deltaPosition.x * Time.deltaTime * 700.0f, deltaPosition.y * Time.deltaTime * 700.0f + 1, 0);
									look_target.transform.position = targetPos;
									chikuwaMoveValue = -((0.5f + EatCountGUI.sp_kosu_count) * 0.4f * Time.deltaTime * (Mathf.Abs(deltaPosition.x) + Mathf.Abs(deltaPosition.y)));
									if(chikuwaMoveValue < -0.2f){
										chikuwaMoveValue = -0.2f;
									}
								}
							}
						}else{
							// Other modes respond to drags only while sp_flag is set.
							if(EatCountGUI.sp_flag == true){
								if(deltaPosition.x != 0 || deltaPosition.y != 0){
									targetPos = targetPos + new Vector3(deltaPosition.x * Time.deltaTime * 700.0f, deltaPosition.y * Time.deltaTime * 700.0f + 1, 0);
									look_target.transform.position = targetPos;
									chikuwaMoveValue = -((0.5f + EatCountGUI.sp_kosu_count) * 0.4f * Time.deltaTime * (Mathf.Abs(deltaPosition.x) + Mathf.Abs(deltaPosition.y)));
									if(chikuwaMoveValue < -0.2f){
										chikuwaMoveValue = -0.2f;
									}
								}
							}
						}

					}
					
					
					
				}
				
				break;
			}
		}
	}
	
	private void Start ()
	{
		// rigidbody is the legacy shortcut property for an attached Rigidbody; rotation is frozen
		// only when one exists.
		if (rigidbody)
						rigidbody.freezeRotation = true;
		
		// Initial visibility matches what case 3 shows for stage 0: only the uneaten chikuwa22.
		chikuwa22.SetActive(true);
		banana2.SetActive(false);
		chikuwa3.SetActive(false);
		chikuwa3_atari.SetActive(false);
		chikuwa33.SetActive(false);
		banana.SetActive(false);
		
		mainCase = 0;
		pakuFlag = 1;//1がパクリ中、2が完了
		chikuwa2.SetActive(false);
		// Fixed starting rest pose; because mainCase starts at 0, the first LateUpdate outside
		// playMode 2 re-captures it from this object's transform.
		look_target.transform.position = new Vector3(0f, 6.445545f, -14.30775f);
		look_target.transform.rotation = Quaternion.identity;
		reset_targetPos = look_target.transform.position;
		lastPos = reset_targetPos;
				
		chikuwa2Point = chikuwa2.transform.position;
		chikuwa2Rote = chikuwa2.transform.rotation;
		
		stageMainNo = 0;
	}
	
	/// <summary>
	/// Static bite state read by the switch in LateUpdate: 0 or 2 capture the rest pose, 1 runs the
	/// bite, 3 restores the uneaten objects and returns to 0.
	/// </summary>
	public static int mainCase = 0;

	/// <summary>
	/// Written for other scripts: 0 at rest, negative down to -0.2 while dragging in pakuFlag phase
	/// 2, or -0.3 on a new tap in mode 6.
	/// </summary>
	public static float chikuwaMoveValue = 0.0f;
	/// <summary>
	/// Single-finger movement of the current frame in screen pixels, zero otherwise; static so
	/// other scripts can read it.
	/// </summary>
	public static Vector2	deltaPosition = Vector2.zero;
	
	/// <summary>
	/// Chooses the chikuwa objects when 0 and the banana objects for any other value; Start sets it
	/// to 0.
	/// </summary>
	public static int stageMainNo = 0;
	
//Private method==========================================================================
	//Angle X計算
	private float GetAngleX(Vector3 _v){
		// Mathf.Sqrt of a square is the absolute value, so vx, vy and vz are component magnitudes.
		float vx = Mathf.Sqrt(_v.x * _v.x);
		float vy = Mathf.Sqrt(_v.y * _v.y);
		float vz = Mathf.Sqrt(_v.z * _v.z);
		return Mathf.Asin( _v.z / Mathf.Sqrt(Mathf.Sqrt(vx + vy) + vz) ) * _RAD_TO_DEG;
	}
	//Angle Z計算
	private float GetAngleZ(Vector3 _v){
		float vx = Mathf.Sqrt(_v.x * _v.x);
		float vy = Mathf.Sqrt(_v.y * _v.y);
		float angle_z = Mathf.Asin( _v.x / Mathf.Sqrt(vx + vy) ) * _RAD_TO_DEG;
		angle_z = RoundAngle(angle_z);
		return angle_z;
	}
	private float RoundAngle(float _a){
		// A negative angle becomes 360 plus one 360th of the angle before the division: -90 gives
		// 359.75 and then about 0.9993, while 90 gives 0.25.
		if(_a < 0)	_a = 360 + _a / 360;
		_a /= 360.0f;
		return _a;
	}
	private void Rotate3D(Vector3 _v1, float _ax, float _az, float _d, Vector3 _v2){
		//カメラとプレイヤーの位置関係を計算
		float _rx = Mathf.Cos(_ax*_DEG_TO_RAD);
		_v2.x = _v1.x + _d * _rx * Mathf.Sin(_az*_DEG_TO_RAD);
		_v2.y = _v1.y - _d * _rx * Mathf.Cos(_az*_DEG_TO_RAD);
		_v2.z = _v1.z + _d * Mathf.Sin(_ax*_DEG_TO_RAD);
	}

	
	
	
	private void eat_reset(){
		// A bite is scored only when step_ok_flag is armed and step_stroke is at least 80;
		// otherwise the counters are left untouched so a later gesture can try again.
		if(EatCountGUI.step_ok_flag == false)	return;
		if(EatCountGUI.step_stroke == 0)	return;
		if(EatCountGUI.step_stroke < 80)	return;
		EatCountGUI.step_stroke = 0;
		EatCountGUI.step_clear_count = 0;
		EndChikuwa.ChikuwaEatCount ++;
		PlayAudioClip(eat_se, transform.position, 1.0f);
		// Clearing spGameModeFlag stops gesture scoring in LateUpdate until something sets it
		// again.
		EatCountGUI.spGameModeFlag = false;
		game_moveObject_part1.ikResetFlag = true;
		
		// Morph numbers 1, 4 and 5 switch to 2 and request a morph; other numbers are left as they
		// are.
		if(game_MeshMorpher_part1.morpNo == 1 || game_MeshMorpher_part1.morpNo == 4 || game_MeshMorpher_part1.morpNo == 5 ){
			game_MeshMorpher_part1.morpNo = 2;
			game_MeshMorpher_part1.morpFlag = true;
		}
		
		EatCountGUI.step_font_flag = true;
		// step_font_no is chosen from the seconds since step_font_time: under 1 gives 0, under 2
		// gives 1, under 3 gives 2, else 3; for example 1.5 s gives 1.
		if(Time.time - EatCountGUI.step_font_time < 1.0f){
			EatCountGUI.step_font_no = 0;
		}else if(Time.time - EatCountGUI.step_font_time < 2.0f){
			EatCountGUI.step_font_no = 1;
		}else if(Time.time - EatCountGUI.step_font_time < 3.0f){
			EatCountGUI.step_font_no = 2;
		}else{
			EatCountGUI.step_font_no = 3;
		}
		EatCountGUI.step_font_time2 = Time.time;
		
		EatCountGUI.step_ok_flag = false;
	}
	
	
    /// <summary>
    /// Plays the clip from a temporary GameObject at position with logarithmic rolloff and destroys
    /// that object after clip.length seconds, so the returned AudioSource lasts only until then.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
	GameObject go = new GameObject("One shot audio");
	go.transform.position = position;
	AudioSource source = go.AddComponent<AudioSource>();
	source.rolloffMode = AudioRolloffMode.Logarithmic;
	source.clip = clip;
	source.volume = volume;
	source.Play();
	Destroy(go, clip.length);
	return source;
    }


}
