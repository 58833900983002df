/*
 * Makes a 2D sprite draggable with the mouse and detects when it is dropped onto a named target
 * area, across several scenes. On press it records the grab offset and the pickup position, pauses
 * any iTween motion, raises the sprite's draw order and shows the hint sprite tied to the object's
 * name. On each drag frame it moves the object under the cursor. If the new position lies inside
 * the renderer bounds of that object's "rect" target, it removes this component (or the whole
 * object, for boxes), hides the hint and calls the matching step on the scene controller found by
 * name. On release it snaps the object back to its pickup position, resumes iTween, lowers the
 * draw order and hides the hint. Each handler raises its event last, after the name-specific work
 * is done.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity only sends OnMouseDown, OnMouseDrag and OnMouseUp to objects that have a collider, so the
/// BoxCollider2D is what makes the sprite clickable at all.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]

public class Drag : MonoBehaviour {

	public GameObject Rect1;

	//переменные, определяющие отдаленность объекта от центра при его перемещении мышкой
	private Vector3 screenPoint;
	/// <summary>
	/// World-space vector from the cursor's world point to the object's position at press time;
	/// adding it back while dragging keeps the grabbed spot under the cursor instead of snapping
	/// the object's pivot to it.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Static, so every Drag instance shares one slot holding the pickup position of the most
	/// recently pressed object. OnMouseUp restores whatever is stored here; with multi-touch turned
	/// off in Start, only one object is pressed at a time.
	/// </summary>
	public static Vector2 setPosOnUP;

    /// <summary>
    /// The three events fire at the very end of the matching mouse handler, after any component or
    /// object removal has been requested. They are raised only if a subscriber exists.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

	void Start () {
		// This is a global input setting, not a per-object one, so every Drag instance in the
		// scene sets it again on Start; touches beyond the first are then ignored.
		Input.multiTouchEnabled = false;
	}
	//__________________________________________________
	
	// Нажатие объекта

	void OnMouseDown() {
		// Example: the object sits at (2, 1) and the cursor maps to world (1.5, 1), giving offset
		// (0.5, 0). If the cursor later maps to (3, 2), OnMouseDrag places the object at (3.5, 2).
		// The depth passed to ScreenToWorldPoint comes from screenPoint.z, and nothing in this
		// class assigns screenPoint.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		// Stores the pickup position in the shared static slot so that a drop outside any target
		// returns the object here.
		setPosOnUP = gameObject.transform.position;

		// Pausing stops iTween animations on this object from fighting the mouse for its transform
		// while it is held; OnMouseUp resumes them.
		iTween.Pause (gameObject);
		// Resets the scale to 1, which cancels any scale an iTween animation may have left
		// part-way through before it was paused.
		gameObject.transform.localScale = new Vector2 (1f, 1f);
		// GameObject.Find returns null when no active object has that name, so the scene must
		// contain an active "pick" object with an AudioSource, or this line throws and the rest of
		// the press handling is skipped.
		GameObject.Find("pick").GetComponent<AudioSource>().Play();

		// The name checks below are independent ifs, not an else-chain, so the object's exact name
		// selects which blocks run. Most blocks lift the sprite to sortingOrder 15 so it draws
		// above the board, and set the paired indication sprite's alpha to 1 to show where the
		// part belongs.
		if(transform.name == "motherboard") {
			
			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "chip") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			// Chip, cell, jeck and wire are straightened to zero rotation on pickup, so they are
			// dragged upright whatever angle they were resting at.
			gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);


		}
		if(transform.name == "cell") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "jeck") {
			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			GameObject.Find ("indication4").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "wire") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			GameObject.Find ("indication5").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "nut1") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "nut2") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "screw_driver") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			// The screwdriver shows a hint only for the screws whose GameManager flags are set.
			// With both flags set, both indication6 and indication7 appear; with neither set, no
			// hint is shown.
			if(GameManager.Instance.screw1) {
				GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

			}
			if(GameManager.Instance.screw2)
			{
				GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

			}
		}
		if(transform.name == "case") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		if(transform.name == "screen") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		if(transform.name == "keypad") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication8").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		if(transform.name == "memory_card") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		if(transform.name == "sim") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		if(transform.name == "battery" || transform.name == "battery_cover") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);

		}
		// The red box has no sortingOrder change and behaves differently depending on the
		// GameManager mobile flag.
		if(transform.name == "red_box") {

			// When mobile is false, a single click finishes the step: the component removes
			// itself, the hint is hidden and packing_scene.large_box runs immediately, without any
			// drag. Only when mobile is true does the box take part in the drag-to-rect1 check in
			// OnMouseDrag.
			if(!GameManager.Instance.mobile) {
				// Destroy takes effect at the end of the frame, so the rest of this handler,
				// including ActionDownEvent, still runs. Once the component is gone, OnMouseDrag
				// and OnMouseUp no longer reach it, so the object is not snapped back.
				Destroy (gameObject.GetComponent<Drag>());
				GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
				GameObject.Find ("packing_scene").GetComponent<packing_scene>().large_box();
			}
			else {
				GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			}
		}
		if(transform.name == "box1") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "box2") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if(transform.name == "box3") {

			gameObject.GetComponent<Renderer>().sortingOrder = 15;
			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		}

        // Invoked after all name-specific setup, so subscribers see the raised sorting order and
        // the visible hint.
        if (this.ActionDownEvent != null) {
            this.ActionDownEvent();
        }
	}





	//________________________________________________
	
	//Перемещение объекта

	void OnMouseDrag () {

		// The cursor is rebuilt with the same depth used at press time, so the world point lies on
		// the same plane the offset was measured against.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z); 
		// The object is moved before any target test, so the position tested is the one just
		// drawn.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		gameObject.transform.position = curPosition;


		// Each part has one target object, looked up by name on every drag frame. The test is a
		// strict inside check of the object's position against the target renderer's world-space
		// bounds on x and y only. A position exactly on an edge does not count, and z is ignored.
		if(transform.name == "motherboard") {

			// Each GameObject.Find call searches the scene by name, and a missing "rect1" throws
			// here on every drag frame while a motherboard is held.
			if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y) {
							// On a hit, removing this component locks the part in place: Unity
							// stops delivering mouse events to the removed script, so OnMouseUp
							// never snaps it back to setPosOnUP. It stays wherever the drag left
							// it, and the scene method takes over from there.
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().motherboard();

						}
					}
				}
			}
		}
		// The chip hit also hides cloud6, and the cell and jeck hits below hide cloud7 and cloud8.
		// These are extra sprites beyond the part's own indication hint.
		if(transform.name == "chip") {

			if (curPosition.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("cloud6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().chip();

						}
					}
				}
			}
		}
		if(transform.name == "cell") {
			
			if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("cloud7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().cell();

						}
					}
				}
			}
		}
		if(transform.name == "jeck") {
			
			if (curPosition.x > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect4").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect4").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication4").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("cloud8").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().jeck();
						}
					}
				}
			}
		}
		if(transform.name == "wire") {
			if (curPosition.x > GameObject.Find("rect5").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect5").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect5").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect5").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication5").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().wire();
						}
					}
				}
			}
		}
		if(transform.name == "nut1") {
			if (curPosition.x > GameObject.Find("rect6").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect6").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect6").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect6").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							// The nuts and the screwdriver appear in two scenes, so the loaded
							// scene index picks the controller: index 2 calls making_scene and
							// index 3 calls fixing_scene. In any other scene the component is
							// still removed and the hint hidden, but no controller method is
							// called.
							if(Application.loadedLevel == 2) {
								GameObject.Find ("making_scene").GetComponent<making_scene>().nut1();
							}
							if(Application.loadedLevel == 3) {
								GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().nut1();
							}
						}
					}
				}
			}
		}
		if(transform.name == "nut2") {
			if (curPosition.x > GameObject.Find("rect7").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect7").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect7").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect7").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							if(Application.loadedLevel == 2) {
								GameObject.Find ("making_scene").GetComponent<making_scene>().nut2();
							}
							if(Application.loadedLevel == 3) {
								GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().nut2();
							}
						}
					}
				}
			}
		}
		// The screwdriver is checked against both screw targets, rect6 and then rect7, in the same
		// frame. A target only accepts it when its GameManager flag is set. Over a target whose
		// flag is false, nothing happens and the drag continues.
		if(transform.name == "screw_driver") {
			if (curPosition.x > GameObject.Find("rect6").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect6").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect6").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect6").GetComponent<Renderer>().bounds.max.y) {
							// The flag is tested after the bounds test, so being inside rect6 with
							// screw1 false leaves the component in place and the hint untouched.
							if (GameManager.Instance.screw1) {
								Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
								if(Application.loadedLevel == 2) {
									GameObject.Find ("making_scene").GetComponent<making_scene>().screwdriver();
								}
								if(Application.loadedLevel == 3) {
									GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().screwdriver();
								}
							}
						}
					}
				}
			}
			if (curPosition.x > GameObject.Find("rect7").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect7").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect7").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect7").GetComponent<Renderer>().bounds.max.y) {
							// Either screw target leads to the same screwdriver method; the scene
							// controller is not told which screw was used.
							if (GameManager.Instance.screw2) {
								Destroy (gameObject.GetComponent<Drag>());
								GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
								if(Application.loadedLevel == 2) {
									GameObject.Find ("making_scene").GetComponent<making_scene>().screwdriver();
								}
								if(Application.loadedLevel == 3) {
									GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().screwdriver();
								}
							}
						}
					}
				}
			}
		}
		if(transform.name == "case") {

			if (curPosition.x > GameObject.Find("rect8").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect8").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect8").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect8").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().Case();
						}
					}
				}
			}
		}
		if(transform.name == "screen") {

			if (curPosition.x > GameObject.Find("rect9").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect9").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect9").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect9").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().screen();
						}
					}
				}
			}
		}
		if(transform.name == "keypad") {

			if (curPosition.x > GameObject.Find("rect10").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect10").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect10").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect10").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication8").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("making_scene").GetComponent<making_scene>().keypad();
						}
					}
				}
			}
		}
		// memory_card, sim, battery and battery_cover reuse rect1 to rect3 and indication1 to
		// indication3, which other parts also use. This works because each name is resolved in
		// whichever scene is loaded. All four report only to fixing_scene.
		if(transform.name == "memory_card") {

			if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().memory_card();
						}
					}
				}
			}
		}
		if(transform.name == "sim") {

			if (curPosition.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().sim();
						}
					}
				}
			}
		}
		if(transform.name == "battery") {

			if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().battery();
						}
					}
				}
			}
		}
		if(transform.name == "battery_cover") {

			if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("fixing_scene").GetComponent<fixing_scene>().battery_cover();
						}
					}
				}
			}
		}
		// Only the mobile variant of the red box reaches this check; without the mobile flag, the
		// press handler has already removed the component.
		if(transform.name == "red_box" && GameManager.Instance.mobile) {

			if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject.GetComponent<Drag>());
							GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("box_open").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("box_front").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("box_close").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("mobile").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							// Swaps the red box's sprite for one looked up by name in its own
							// tk2dSprite collection. The box, mobile and lid sprites above are
							// hidden by alpha 0, not destroyed.
							GameObject.Find ("red_box").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("red_box").GetComponent<tk2dSprite>().GetSpriteIdByName("Group-8-copy-4"));
							GameObject.Find ("packing_scene").GetComponent<packing_scene>().large_box();
						}
					}
				}
			}
		}
		if(transform.name == "box1") {

			if (curPosition.x > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect1").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect1").GetComponent<Renderer>().bounds.max.y) {
							// Boxes are destroyed outright rather than just losing this script.
							// Destroy is deferred to the end of the frame, so the hint still
							// hides, the truck_scene call still runs and ActionMoveEvent still
							// fires this frame.
							Destroy (gameObject);
							GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("truck_scene").GetComponent<truck_scene>().box1();
						}
					}
				}
			}
		}
		if(transform.name == "box2") {

			if (curPosition.x > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect2").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect2").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject);
							GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("truck_scene").GetComponent<truck_scene>().box2();
						}
					}
				}
			}
		}
		if(transform.name == "box3") {

			if (curPosition.x > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.x) {
				if (curPosition.x < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.x) {
					if (curPosition.y > GameObject.Find("rect3").GetComponent<Renderer>().bounds.min.y) {
						if (curPosition.y < GameObject.Find("rect3").GetComponent<Renderer>().bounds.max.y) {
							Destroy (gameObject);
							GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("truck_scene").GetComponent<truck_scene>().box3();
						}
					}
				}
			}
		}
        // Raised every drag frame, including the frame in which a target was hit and removal was
        // requested.
        if (this.ActionMoveEvent != null) {
            this.ActionMoveEvent();
        }
	}
	
	//_________________________________________________
	
	//Отпускание объекта автоматически возвращает его на изначальные координаты

	void OnMouseUp() {
		// Makes the system cursor visible on release.
		Cursor.visible = true;
		// This runs only while the component still exists, so it handles drops that missed every
		// target. The object returns to the shared pickup position recorded in OnMouseDown.
		gameObject.transform.position = setPosOnUP;

		// Resumes the iTween animations paused on press, starting from the restored position.
		iTween.Resume (gameObject);
		GameObject.Find ("drop").GetComponent<AudioSource>().Play();

		// Release undoes the press for each name: it hides the same indication sprite and lowers
		// sortingOrder back to a resting layer.
		if(transform.name == "motherboard") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "chip") {
			// Chip, cell and jeck return to layer 2, while the other parts return to layer 1, so
			// these three keep drawing above the layer-1 parts.
			gameObject.GetComponent<Renderer>().sortingOrder = 2;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "cell") {
			gameObject.GetComponent<Renderer>().sortingOrder = 2;
			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "jeck") {
			gameObject.GetComponent<Renderer>().sortingOrder = 2;
			GameObject.Find ("indication4").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "wire") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication5").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "nut1") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "nut2") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		// Hides only the hints the press could have shown, using the same screw1 and screw2 flags.
		// If a flag changed during the drag, a shown hint can stay visible.
		if(transform.name == "screw_driver") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			if(GameManager.Instance.screw1) {
				GameObject.Find ("indication6").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

			}
			if(GameManager.Instance.screw2)
			{
				GameObject.Find ("indication7").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			}
		}
		if(transform.name == "case") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "screen") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "keypad") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication8").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "memory_card") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "sim") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		if(transform.name == "battery" || transform.name == "battery_cover") {
			gameObject.GetComponent<Renderer>().sortingOrder = 1;
			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		// Only the mobile red box has a hint to hide here. In the non-mobile case the component
		// was removed on press and never receives this call.
		if(transform.name == "red_box" && GameManager.Instance.mobile) {

			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);

		}
		// The box blocks hide their hint but do not change sortingOrder, so a released box keeps
		// the layer of 15 set on press.
		if(transform.name == "box1") {

			GameObject.Find ("indication1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "box2") {

			GameObject.Find ("indication2").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}
		if(transform.name == "box3") {

			GameObject.Find ("indication3").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		}

        // Fires after the snap-back, so subscribers see the object back at its pickup position.
        if (this.ActionUpEvent != null) {
            this.ActionUpEvent();
        }
	}
}
