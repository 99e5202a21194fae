/*
 * Reads mouse or single-touch input each frame and turns it into game actions. A new press goes
 * first to the on-screen GUI bars and buttons, then to the nearest item, zombie projectile or
 * zombie under the pointer, and then to the selected spell. Pointer movement becomes either a
 * sweep strike on live zombies or a drag of a dead zombie's ragdoll through a fixed joint. The
 * drag is shared state: DragZombie sets draggerActive and draggedZombie, and the DragObject
 * coroutine clears them when the drag ends. Start must run before Update, because it builds the
 * drag handle and the layer masks that every raycast uses.
 */
using UnityEngine;
using System.Collections;

public class InputManager : MonoBehaviour
{
	// VARIABLES //
	enum eHitType { None = -1, Item, ZombieProjectile, Zombie };
	
	/// <summary>
	/// Lives on the kinematic helper object built in Start; its connectedBody is a dead zombie's
	/// rigidbody while a drag runs and null otherwise.
	/// </summary>
	FixedJoint dragJoint;

	/// <summary>
	/// True from a successful DragZombie until DragObject ends; while it is set, Update starts
	/// neither a sweep nor a new drag.
	/// </summary>
	public static bool draggerActive;
	/// <summary>
	/// Single-bit masks built in Start from layer names, e.g. layer 9 gives 1&lt;&lt;9 = 512;
	/// before Start runs they are zero. For an unknown name NameToLayer returns -1, and C# masks
	/// the shift count to 31, so the mask becomes the top bit rather than zero.
	/// </summary>
	public static int  lMDefault,
				       lMZombies,
					   lMZombiesDead,
					   lMItems,
					   lMZombieProjectile;
	/// <summary>
	/// Pointer movement in screen pixels since the previous frame, recomputed at the top of every
	/// unpaused Update.
	/// </summary>
	public static Vector3 inputMov;
	
	/// <summary>
	/// Current, previous-frame and press-start screen positions; downInputPos is what Update
	/// measures against to tell a sweep from a drag.
	/// </summary>
	Vector3 inputPos,
			oldInputPos,
			downInputPos;
	
	/// <summary>
	/// The zombie whose ragdoll the joint is holding; null whenever draggerActive is false.
	/// </summary>
	public static CZombie draggedZombie;

	// FUNCTIONS //
	Vector3 GetInputPos()
	{ if(GameManager.isPC)
		{ return Input.mousePosition; }
	  else
	    { if(Input.touchCount>0)
	        { return Input.touches[0].position; }
		  
		  // With no finger down the position is the screen origin, so on touch devices inputMov
		  // can jump on the first frame a finger lands.
		  return Vector3.zero;
		}
	}

	void Start()
	{ // Create the object with a physics component
      // We need a dragging-handle object with a rigidbody, else the joint doesn't work.
      // (As soon as the joint is removed from the object at the end of a drag,
      // we want the object to continue its trajectory and be affected by gravity again, so we
      // need the rigidbody there instead of just adding it to the camera.
      GameObject dragObject = new GameObject("Rigidbody dragger");
      // AddComponent by type name returns a plain Component, so the results are narrowed with as.
      Rigidbody body  = dragObject.AddComponent("Rigidbody") as Rigidbody;
      dragJoint		  = dragObject.AddComponent("FixedJoint") as FixedJoint;
      // Kinematic means gravity and collisions never move the handle; only DragObject repositions
      // it, and the joint pulls the connected body after it.
      body.isKinematic = true;
	  
	  // Variables
	  draggerActive  		= false;
	  draggedZombie  		= null;
	  // Each mask selects one layer and feeds the layerMask argument of the raycasts below.
	  lMDefault				= 1 << LayerMask.NameToLayer("Default");
	  lMZombies				= 1 << LayerMask.NameToLayer("Zombies");
	  lMZombiesDead			= 1 << LayerMask.NameToLayer("Zombies_Dead");
	  lMItems				= 1 << LayerMask.NameToLayer("Items");
	  lMZombieProjectile	= 1 << LayerMask.NameToLayer("Zombie_Projectile");
	  
	  // Seeding the three positions with the current pointer keeps the first frame's movement and
	  // sweep-distance check measured from a real point.
	  inputMov 		= Vector3.zero;
	  inputPos 		= GetInputPos();
	  oldInputPos 	= inputPos;
	  downInputPos	= inputPos;
	}

	/// <summary>
	/// Costs half the base force cost, e.g. a base of 10 costs 5. The force check runs first, then
	/// a raycast on the dead-zombie layer, which must hit a non-kinematic rigidbody owned by a
	/// matching zombie. Only then is the joint attached, the follow coroutine started and the force
	/// charged, so every false return leaves force and joint untouched.
	/// </summary>
	bool DragZombie()
	{ float forceCost = PlayerManager.GetStats().GetBaseForceCost() / 2.0f;
      if(PlayerManager.GetStats().GetForce()<forceCost)		{ return false; }
	  
      Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;
      if (!Physics.Raycast(ray, out hit, Mathf.Infinity, lMZombiesDead))	{ return false; }
      if(!hit.rigidbody)													{ return false; }
      // A kinematic body ignores joint forces, so it cannot be dragged.
      if(hit.rigidbody.isKinematic)											{ return false; }
	  
	  // Check if the grabbed object is a dead zombie
	  foreach(CZombie ze in ZombieManager.zombie)
	  { if(!ze.IsActive())					{ continue; }
	    if(ze.IsAlive())					{ continue; }
	    // A zombie is only grabbable once more than 1.5 seconds have passed since its timeStatus,
	    // as measured by GameManager.TimePassed.
	    if(GameManager.TimePassed(ze.timeStatus)<=1.5f) { continue; }
		// The ray hits a ragdoll limb, so roots are compared to tie that limb to the zombie that
		// owns the hierarchy.
		if(ze.GetTransform().root!=hit.rigidbody.transform.root) { continue; }
		
		// A zombie being eaten aborts the whole drag with false, rather than moving on to the next
		// candidate.
		if(ze.bIsBeingEaten) { return false; }
		
		draggedZombie = ze;
	    draggerActive = true;
		
		// In the Sandbox scene, the tutorial counter moves from tip 4 to 5 here. Because it then
		// leaves 4, this happens once.
		if (GameManager.sceneData.scene == SceneData.eScene.Sandbox)
		{ if (MenuManager.nTutorialTip == 4)
		  { MenuManager.nTutorialTip++;
	        GA.API.Design.NewEvent("Tutorial:Pass5");
		  }
		}
		
		// Only the first matching zombie is taken.
		break;
	  }
	  // No zombie matched the hit, so the method bails out before touching the joint or charging
	  // force.
	  if(!draggerActive) { return false; }
	  
      // The handle is placed at the clicked point before connecting, so the body stays held by the
      // point that was grabbed.
      dragJoint.transform.position = hit.point;
      dragJoint.anchor 	  		   = Vector3.zero;
      dragJoint.connectedBody 	   = hit.rigidbody;

      SFXManager.PutSound(SFXManager.eSFX.Spell_DragZombie, SFXManager.spellAS);
      // Started by name with the hit distance, so the handle stays at that depth along the moving
      // pointer ray.
      StartCoroutine("DragObject", hit.distance);
      // Force is charged only after the joint is attached, as a negative AddForce.
      PlayerManager.GetStats().AddForce(-forceCost, true);

	  return true;
	}
	
	/// <summary>
	/// Damps the held body, then each frame moves the handle to the same distance along the current
	/// pointer ray. This continues until the mouse button is released, draggerActive is cleared, or
	/// a ray within that distance hits a dead-zombie collider with no rigidbody. Afterwards it
	/// restores the body's drag values, disconnects it and clears the shared drag state.
	/// </summary>
	IEnumerator DragObject(float distance)
	{ float oldDrag = dragJoint.connectedBody.drag;
      float oldAngularDrag = dragJoint.connectedBody.angularDrag;
      // Heavy linear and angular drag stop the ragdoll from swinging wildly while the joint yanks
      // it about.
      dragJoint.connectedBody.drag = 10;
      dragJoint.connectedBody.angularDrag = 5;

	  // Polled once per frame; releasing the left button ends the drag.
	  while(Input.GetMouseButton(0))
      { if(!draggerActive)
		  { break; }
		
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        dragJoint.transform.position = ray.GetPoint(distance);
		
		RaycastHit hit;
		// The ray is limited to the grab distance; a hit on the dead-zombie layer without a
		// rigidbody ends the drag.
		if(Physics.Raycast(ray, out hit, distance, lMZombiesDead))
        { if(!hit.rigidbody) { break; } }
        
		// Yielding a plain value resumes the coroutine on the next frame.
		yield return true;
      }
	  
	  // A destroyed rigidbody tests false in Unity, so the restore is skipped rather than touching
	  // a dead object.
	  if(dragJoint.connectedBody)
      { dragJoint.connectedBody.drag = oldDrag;
        dragJoint.connectedBody.angularDrag = oldAngularDrag;
        dragJoint.connectedBody = null;
      }
	  
	  // Cleared on every exit path, so Update can start a new drag or sweep afterwards.
	  draggerActive = false;
	  draggedZombie = null;
	}

	/// <summary>
	/// Costs the full base force cost. It turns the swipe speed into a clamped push force, then
	/// casts rays at evenly spaced points along this frame's pointer movement. The first active
	/// live zombie found is killed and pushed at its nearest ragdoll body. Only one zombie is
	/// struck per call, and false means nothing was hit and no force was spent.
	/// </summary>
	bool SweepZombie()
	{ float forceCost = PlayerManager.GetStats().GetBaseForceCost();
      if(PlayerManager.GetStats().GetForce()<forceCost)	{ return false; }

	  // Both screen points are projected at depth 10 to get the swipe's direction in world space.
	  Vector3 oldInputWorldPos = Camera.main.ScreenToWorldPoint(new Vector3(oldInputPos.x,oldInputPos.y,10.0f));
      Vector3 inputWorldPos    = Camera.main.ScreenToWorldPoint(new Vector3(inputPos.x,inputPos.y,10.0f));
	  Vector3 direction 	   = (inputWorldPos-oldInputWorldPos).normalized;
	  // Pixels per second times 10, clamped to the range 5000 to 20000. Example: 30 px in 0.02 s
	  // gives 15000, which is kept; 100 px in 0.016 s gives 62500, cut to 20000; 5 px in 0.02 s
	  // gives 2500, raised to 5000. A zero direction stays zero, because normalizing a zero vector
	  // gives zero.
	  Vector3 force 		   = direction*inputMov.magnitude/Time.deltaTime*10.0f;
	  if(force.magnitude>20000.0f)		{ force=force.normalized*20000.0f; }
	  else if(force.magnitude<5000.0f)	{ force=force.normalized*5000.0f;  }

	  // One ray per 10 pixels plus one. Example: 35 px gives 4 rays, at 0, 1/4, 2/4 and 3/4 of the
	  // way from the old position.
	  int iStep = 1 + (int)(inputMov.magnitude/10.0f);
	  for(int i=0;i<iStep;i++)
	  { Ray ray              = Camera.main.ScreenPointToRay(oldInputPos+i*inputMov/iStep);
        // RaycastAll returns every collider on the zombie layer along the ray, in no guaranteed
        // order.
        RaycastHit[] hits      = Physics.RaycastAll(ray, Mathf.Infinity, lMZombies);
		foreach(RaycastHit h in hits)
		{ if(h.transform)
		  {	foreach(CZombie ze in ZombieManager.zombie)
		    {	if(!ze.IsActive())			{ continue; }
			    if(!ze.IsAlive())			{ continue; }
			    if(ze.GetTransform()!=h.transform)	{ continue; }

				ze.Kill();
				// The direct cast requires the hit zombie's collider to be a BoxCollider.
				BoxCollider box  = (BoxCollider)h.transform.collider;
			    // The impact point is moved half the box's x size further along the ray, into the
			    // body.
			    Vector3     hPos = h.point + ray.direction*box.size.x*0.5f;

		        // Fills rb with the ragdoll rigidbody nearest the impact point.
		        Rigidbody rb = null; ze.RigidbodyClosestToPoint(ze.GetTransform(), hPos, ref rb);
				// The HitHarder multiplier is applied once here, because the method returns right
				// after this kill.
				if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive)
				{ force *= PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].iValue; }
				rb.AddForceAtPosition(force,hPos);
		        VFXManager.QueueVFX(VFXManager.eVFXtype.HitEffect2, rb.position-ray.direction*0.4f, Vector3.zero);
		        SFXManager.PutPlayerForceHitSound(rb.position);
				// Force is charged per strike, and the force-kill counter is bumped.
				PlayerManager.GetStats().AddForce(-forceCost, true);
		        PlayerManager.GetStats().AddKilledZombiesForce(1);

                if (GameManager.sceneData.scene == SceneData.eScene.Sandbox)
		        { if (MenuManager.nTutorialTip == 2)
		          { MenuManager.nTutorialTip++;
                    GA.API.Design.NewEvent("Tutorial:Pass3");
				  }
		        }
				// Returns on the first kill, ending both loops.
				return true;
			}
		  }
        }
	  }
	  return false;
	}
	
	/// <summary>
	/// Treats the texture's transform position as a screen-fraction centre and its scale as a
	/// fraction size. It grows the size by margin and converts it to pixels. Example: x 0.5, scale
	/// 0.1, margin 1.3, width 1000 gives a rect from 435 to 565. Abs keeps mirrored negative scales
	/// from flipping the rect.
	/// </summary>
	bool CheckInputOverGUITexture(GUITexture tex, Vector2 margin)
	{ return CheckInputOverRect(new Rect( (tex.transform.position.x - Mathf.Abs(tex.transform.lossyScale.x) * margin.x / 2) * Screen.width,
	                                      (tex.transform.position.y - Mathf.Abs(tex.transform.lossyScale.y) * margin.y / 2) * Screen.height,
                                          Mathf.Abs(tex.transform.lossyScale.x) * margin.x * Screen.width,
                                          Mathf.Abs(tex.transform.lossyScale.y) * margin.y * Screen.height)); }
	
	/// <summary>
	/// Edges are exclusive, so a point exactly on a border is outside. On touch devices, anything
	/// other than exactly one touch counts as no hit.
	/// </summary>
	bool CheckInputOverRect(Rect rect)
	{ Vector2 inputPosition;
	  
	  if(GameManager.isPC)
	  { inputPosition = Input.mousePosition; }
	  else
	  { if(Input.touchCount!=1)							{ return false; }
	    Touch[] iTouch = Input.touches; inputPosition = iTouch[0].position;
      }
	  
	  if( inputPosition.x>rect.x && inputPosition.x<rect.x+rect.width )
	  { if( inputPosition.y>rect.y && inputPosition.y<rect.y+rect.height )
	    { return true; }
	  }
	  
	  return false;
	}

	/// <summary>
	/// Walks the active buttons and bars, and the first element that handles the press returns true
	/// so Update skips all world input. Bars move 10% of max force between life and force. Pause
	/// and help change menu screens, and spell icons either select a spell for later casting or
	/// cast instantly. A consumed press returns true even when the transfer or instant spell is
	/// refused.
	/// </summary>
	bool InputGUI()
	{ PlayerManager.CStats stats = PlayerManager.GetStats();
      float  force	= stats.GetForce();
	  
	  foreach(GUIManager.sGUI ge in GUIManager.iGUI)
	  { if(!ge.GObj)				{ continue; }
        if(!ge.GObj.activeSelf) 	{ continue; }
	    if(ge.type!=GUIManager.eGUItype.Button && ge.type!=GUIManager.eGUItype.Bar)							{ continue; }

		// Hit boxes are widened beyond the textures: bars by 1.1 across and 1.5 tall, buttons by
		// 1.3 both ways.
		Vector2 vBar    = new Vector2(1.1f,1.5f);
        Vector2 vButton = new Vector2(1.3f,1.3f);

	    // A break leaves only the switch, so the loop moves on to the next GUI element.
	    switch(ge.id)
		{ case GUIManager.eGUIelement.BarLife:
			if(!CheckInputOverGUITexture(ge.tex, vBar)) { break; }
			
            // Example: a max force of 200 gives a cost of 20. Life must exceed 20 and force must
            // be below max for the transfer to happen.
            float cost = stats.GetMaxForce()*0.1f;
			if(stats.GetLife()>cost && force<stats.GetMaxForce())
			{ stats.AddLife(-cost,false);
              stats.AddForce(cost,false);
              GUIManager.HighlightLifeBar();
              GUIManager.HighlightForceBar();
              SFXManager.PutSound(SFXManager.eSFX.UI_InGame_Pass_Life_To_Force, SFXManager.cameraAS);
		      if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
              { if(MenuManager.nTutorialTip==3)
		        { MenuManager.nTutorialTip++;
                  GA.API.Design.NewEvent("Tutorial:Pass4");
                }
              }
			}
            return true;

	      case GUIManager.eGUIelement.BarForce:
			if(!CheckInputOverGUITexture(ge.tex, vBar)) { break; }

			// cost is the variable declared in the BarLife section, since all switch sections
			// share one scope.
			cost = stats.GetMaxForce()*0.1f;
			// Mirror of the life bar: force must exceed the cost and life must be below max.
			if(force>cost && stats.GetLife()<stats.GetMaxLife())
			{ stats.AddForce(-cost,false);
              stats.AddLife(cost,false);
              GUIManager.HighlightLifeBar();
              GUIManager.HighlightForceBar();
              SFXManager.PutSound(SFXManager.eSFX.UI_InGame_Pass_Force_To_Life, SFXManager.cameraAS);
		      if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
        	  { if(MenuManager.nTutorialTip==3)
		        { MenuManager.nTutorialTip++;
                  GA.API.Design.NewEvent("Tutorial:Pass4");
                }
			  }
			}
            return true;

	      // In the Sandbox scene, pause goes back to the main menu through the Loading screen;
	      // elsewhere it opens Pause unless the game is already paused.
	      case GUIManager.eGUIelement.ButtonPause:
		    if(!CheckInputOverGUITexture(ge.tex, vButton)) { break; }
			
			if (GameManager.sceneData.scene == SceneData.eScene.Sandbox)
            { MenuManager.sceneNameToLoad = GameManager.GetSceneLoadName((int)SceneData.eScene.MainMenu);
              MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
            }
			else
			{ if(GameManager.GamePaused()==false)
			  { MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Pause); }
			}
            return true;
		  
	      // Outside Sandbox the press is still consumed, even though nothing opens.
	      case GUIManager.eGUIelement.ButtonHelp:
		    if(!CheckInputOverGUITexture(ge.tex, vButton)) { break; }

		    if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
			{ MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.GameHelp); }
            return true;

	      // Selecting plain Force needs no availability check.
	      case GUIManager.eGUIelement.IconSpellForce:
		    if(!CheckInputOverGUITexture(ge.tex, vButton)) { break; }

			PlayerManager.spell = PlayerManager.eSpells.Force;
			
		    return true;

	      case GUIManager.eGUIelement.IconSpellFireBall:
		    // Availability is checked before the hit test, so a press on an unavailable icon is
		    // not consumed and falls through to later elements and the world.
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.FireBall))		{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.FireBall;

        	return true;

	      case GUIManager.eGUIelement.IconSpellFireWall:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.FireWall))		{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.FireWall;

        	return true;

	      case GUIManager.eGUIelement.IconSpellLightningBall:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.LightningBall))	{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.LightningBall;

        	return true;

	      case GUIManager.eGUIelement.IconSpellLightningBolt:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.LightningBolt))	{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.LightningBolt;

        	return true;

		  case GUIManager.eGUIelement.IconSpellRainbowBall:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.RainbowBall))	{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.RainbowBall;

        	return true;

	      case GUIManager.eGUIelement.IconSpellWhirlwind:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Whirlwind))		{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.Whirlwind;

        	return true;

	      case GUIManager.eGUIelement.IconSpellBlackHole:
		    if(!PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.BlackHole))		{ break; }
		    if(!CheckInputOverGUITexture(ge.tex, vButton))							{ break; }

			PlayerManager.spell = PlayerManager.eSpells.BlackHole;

        	return true;

	      // Unlike the selectable spells, the hit test comes first, so the press is consumed even
	      // when the spell can't be used.
	      case GUIManager.eGUIelement.IconSpellSlowdown:
		    if(!CheckInputOverGUITexture(ge.tex, vButton))		{ break; }
		    
			if(PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Slowdown))
			{ foreach(CZombie ze in ZombieManager.zombie)
			  { if(!ze.IsActive())	{ continue; }
			    if(!ze.IsAlive())	{ continue; }

				ze.ActiveSlowdown();

                // The offset is flattened to horizontal, so each effect sits 0.5 units toward the
                // camera at the zombie's height.
                Vector3 toCamera = Camera.main.transform.position-ze.GetPos();
                toCamera.y = 0.0f;
                VFXManager.QueueVFX(VFXManager.eVFXtype.PentagramRitual, ze.GetPos() + ( toCamera.normalized*0.5f ), Vector3.zero);
              }

              CameraFade.StartAlphaFade(new Color32(255, 0, 0, 100), true, 1);
		      StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellSlowdown].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));

              // Instant spells pay their own cost here, because Update returns as soon as InputGUI
              // returns true and never reaches its spell-cost step.
              stats.AddForce(-PlayerManager.SpellForceCost(PlayerManager.eSpells.Slowdown), true);
              stats.AddSpellsUsed(1);

              // The cast time is recorded in spellData just as in InputSpells.
              PlayerManager.spellData[(int)PlayerManager.eSpells.Slowdown].timeUsed    = Time.time;
              PlayerManager.bSlowdownActive										   = true;
			  
			  SFXManager.PutSound(SFXManager.eSFX.Spell_Slowdown, SFXManager.spellAS);
			}

		    return true;
		  
	      case GUIManager.eGUIelement.IconSpellParalysis:
		    if(!CheckInputOverGUITexture(ge.tex, vButton))		{ break; }
		    
			if(PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Paralysis))
			{ foreach(CZombie ze in ZombieManager.zombie)
			  { if(!ze.IsActive())	{ continue; }
			    if(!ze.IsAlive())	{ continue; }

				ze.ActiveParalysis();

                // This effect is placed one unit above the zombie, then pulled 0.5 units toward
                // the camera.
                Vector3 fxPos    = ze.GetPos() + Vector3.up;
                Vector3 toCamera = Camera.main.transform.position-fxPos;
                toCamera.y = 0.0f;
                VFXManager.QueueVFX(VFXManager.eVFXtype.DeathExplosion, fxPos + ( toCamera.normalized*0.5f ), Vector3.zero);
              }

              CameraFade.StartAlphaFade(new Color32(255, 255, 255, 100), true, 1);
		      StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellParalysis].tex, GUIManager.colorEnabled, GUIManager.colorHighlighted));

              stats.AddForce(-PlayerManager.SpellForceCost(PlayerManager.eSpells.Paralysis), true);
              stats.AddSpellsUsed(1);

              PlayerManager.spellData[(int)PlayerManager.eSpells.Paralysis].timeUsed    = Time.time;
              PlayerManager.bParalysisActive											= true;
			  
			  SFXManager.PutSound(SFXManager.eSFX.Spell_Paralysis, SFXManager.spellAS);
			}

		    return true;
		  
	      case GUIManager.eGUIelement.IconSpellShield:
		    if(!CheckInputOverGUITexture(ge.tex, vButton))		{ break; }

			if(PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.Shield))
			{ VFXManager.QueueVFX(VFXManager.eVFXtype.Shield, Camera.main.transform.position, Vector3.zero);

              CameraFade.StartAlphaFade(new Color32(255, 0, 0, 100), true, 1.5f);
		      StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellShield].tex, GUIManager.colorEnabled, GUIManager.colorHighlighted));

              stats.AddForce(-PlayerManager.SpellForceCost(PlayerManager.eSpells.Shield), true);
              stats.AddSpellsUsed(1);

              PlayerManager.spellData[(int)PlayerManager.eSpells.Shield].timeUsed = Time.time;
			  
			  SFXManager.PutSound(SFXManager.eSFX.Spell_Shield, SFXManager.spellAS);
			}

		    return true;
		  
	      case GUIManager.eGUIelement.IconSpellForceShield:
		    if(!CheckInputOverGUITexture(ge.tex, vButton))		{ break; }

			if(PlayerManager.SpellCanBeUsed(PlayerManager.eSpells.ForceShield))
			{ VFXManager.QueueVFX(VFXManager.eVFXtype.ForceShield, Camera.main.transform.position, Vector3.zero);

              CameraFade.StartAlphaFade(new Color32(139, 173, 255, 255), true, 1.5f);
		      StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellForceShield].tex, GUIManager.colorEnabled, GUIManager.colorHighlighted));

              stats.AddForce(-PlayerManager.SpellForceCost(PlayerManager.eSpells.ForceShield), true);
              stats.AddSpellsUsed(1);

              PlayerManager.spellData[(int)PlayerManager.eSpells.ForceShield].timeUsed = Time.time;
			  
			  SFXManager.PutSound(SFXManager.eSFX.Spell_ForceShield, SFXManager.spellAS);
			}

		    return true;
		}
	  }
	  
	  return false;
	}
	
	/// <summary>
	/// Casts once on the items layer and returns the active item that owns the hit transform, or
	/// null. hit is filled by the raycast either way.
	/// </summary>
	CItem InputHitItem(Ray ray, out RaycastHit hit)
	{ if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMItems))
  	  { if(hit.transform)
  	    {	foreach(CItem gi in ItemManager.aItem)
		  {	if(!gi.IsActive())										{ continue; }
		    if(gi.GetTransform()!=hit.transform)					{ continue; }

			return gi;
		  }
        }
      }
	  return null;
	}
	
	/// <summary>
	/// Same pattern as InputHitItem, but on the projectile layer and matched against the VFX list.
	/// </summary>
	CVFX InputHitZombieProjectile(Ray ray, out RaycastHit hit)
	{ if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMZombieProjectile))
  	  { if(hit.transform)
  	    {	foreach(CVFX ge in VFXManager.aVFX)
		  {	if(!ge.IsActive())										{ continue; }
		    if(ge.GetTransform()!=hit.transform)					{ continue; }

			return ge;
		  }
        }
      }
	  return null;
	}
	
	/// <summary>
	/// Searches for a live zombie whose ragdoll the ray really touches. When the collider on the
	/// zombie layer belongs to a live zombie but the ragdoll check fails, the ray restarts 0.1
	/// units past the hit and tries again. It stops after 10 tries or once the collider matches no
	/// live zombie, then looks for a dead zombie from the last origin. ray is a struct, so moving
	/// its origin never affects the caller.
	/// </summary>
	CZombie InputHitZombie(Ray ray, out RaycastHit hit)
	{ bool bHit;
	  float rDistance;
	  // The retry cap stops the search from passing through an unbounded crowd of zombies.
	  int   iSteps = 10;
    
		do
		{ bHit = false;
	  
          if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMZombies))
  	      { if(hit.transform)
  	        {	foreach(CZombie ze in ZombieManager.zombie)
			    {	if(!ze.IsActive())			{ continue; }
			        if(!ze.IsAlive())			{ continue; }
			        if(ze.GetTransform()!=hit.transform)	{ continue; }

				    bHit=true;

				    if(ze.CheckRayHitRagdoll(ray,out hit))
				    { return ze; }
				}
	          }
            }
		
		
		    // The origin steps 0.1 past the current hit point; the loop repeats only while bHit is
		    // set.
		    rDistance = Vector3.Distance(ray.origin,hit.point);
            ray.origin = ray.GetPoint(rDistance+0.1f);
		    iSteps--;
		}
		while(bHit && iSteps>0);
		
		// May return a dead zombie, so callers check IsAlive.
		return InputHitDeadZombie(ray, out hit);
	}
	
	/// <summary>
	/// Requires a non-kinematic rigidbody on the dead layer and an active dead zombie that isn't
	/// being eaten, matched by root. There is no 1.5-second wait here, unlike DragZombie.
	/// </summary>
	CZombie InputHitDeadZombie(Ray ray, out RaycastHit hit)
	{ if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMZombiesDead))
  	  { if(hit.transform)
  	    {	if(hit.rigidbody)
          { if(!hit.rigidbody.isKinematic)
		    {	foreach(CZombie ze in ZombieManager.zombie)
			  {	if(!ze.IsActive())											{ continue; }
			    if(ze.IsAlive())											{ continue; }
			    if(ze.bIsBeingEaten)										{ continue; }
			    if(ze.GetTransform().root!=hit.rigidbody.transform.root)	{ continue; }

				return ze;
			  }
		    }
          }
        }
      }
	  return null;
	}
	
	/// <summary>
	/// Runs the effect of the selected spell at the ray target. After a cast it records the time in
	/// spellData and resets the selection to Force, so each selection gives one cast. It returns
	/// true after any cast and false for Force or unhandled spells; the caller charges force only
	/// on true.
	/// </summary>
	bool InputSpells(Ray ray, CZombie zombie)
	{ switch(PlayerManager.spell)
	  { case PlayerManager.eSpells.Force:
		  return false;

	    case PlayerManager.eSpells.FireBall:
		  RaycastHit hit;
		  // Raycasts against all layers; when nothing is hit, it aims 10 units along the ray. hit
		  // is declared here and reused by later cases, since switch sections share one scope.
		  if(!Physics.Raycast(ray, out hit))
		  { hit.point = ray.GetPoint(10.0f); }

          VFXManager.QueueVFX(VFXManager.eVFXtype.FireBall, Camera.main.transform.position, hit.point);

   		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellFireBall].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
   		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
	      return true;

        case PlayerManager.eSpells.FireWall:
		  // The target is the zombie's position when the press found one, otherwise a
		  // Default-layer hit.
		  NavMeshHit navMeshHit;
		  Vector3 groundPos = Vector3.zero;
		  if(zombie!=null)
		  { groundPos = zombie.GetPos(); }
		  else if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMDefault))
		  { groundPos = hit.point; }
		  
		  // Check the Height
		  if(groundPos!=Vector3.zero)
		  { if(NavMesh.SamplePosition(groundPos, out navMeshHit, 100.0f, ~0))
		    { groundPos = navMeshHit.position; }

            // Before this, the position is snapped to the nearest navmesh point within 100 units
            // on any area. If groundPos is still zero nothing is placed, yet the fade, highlight
            // and cast-time record still run and the cast returns true.
            VFXManager.QueueVFX(VFXManager.eVFXtype.FireWall, groundPos, Vector3.zero);
            VFXManager.QueueVFX(VFXManager.eVFXtype.FireExplosion, groundPos, Vector3.zero);
		  }
		  
          CameraFade.StartAlphaFade(new Color32(255, 200, 150, 255), true, 0.25f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellFireWall].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  // Indexed by the current spell before the reset below; reversing the two lines would
		  // record the time for Force.
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;

	    case PlayerManager.eSpells.LightningBall:
		  if(!Physics.Raycast(ray, out hit))
		  { hit.point = ray.GetPoint(10.0f); }

          VFXManager.QueueVFX(VFXManager.eVFXtype.LightningBall, Camera.main.transform.position, hit.point);

          CameraFade.StartAlphaFade(Color.white, true, 0.25f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellLightningBall].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;
		
		// Kills every active live zombie strictly within the spell's range of the target, giving
		// each one other than the targeted zombie its own bolt effect.
		case PlayerManager.eSpells.LightningBolt:
		  groundPos = Vector3.zero;
		  if(zombie!=null)
		  { groundPos = zombie.GetPos(); }
		  else if(Physics.Raycast(ray, out hit, Mathf.Infinity, lMDefault))
		  { groundPos = hit.point; }
		  
		  if(groundPos!=Vector3.zero)
          { VFXManager.QueueVFX(VFXManager.eVFXtype.LightningBolt, groundPos, Vector3.zero);
		  
		    foreach(CZombie ze in ZombieManager.zombie)
			{ if(!ze.IsActive())					{ continue; }
			  if(!ze.IsAlive())						{ continue; }
			  // Distance is taken to the transform position, while the bolt effects use GetPos.
			  if(Vector3.Distance(groundPos, ze.GetTransform().position)>=PlayerManager.spellData[(int)PlayerManager.eSpells.LightningBolt].range) { continue; }

              if(ze!=zombie) { VFXManager.QueueVFX(VFXManager.eVFXtype.LightningBolt, ze.GetPos(), Vector3.zero); }

			  ze.Kill();
			  PlayerManager.GetStats().AddKilledZombiesSpells(1);
			}
		  }
		  
          CameraFade.StartAlphaFade(Color.white, true, 0.5f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellLightningBolt].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;

		case PlayerManager.eSpells.RainbowBall:
		  if(!Physics.Raycast(ray, out hit))
		  { hit.point = ray.GetPoint(10.0f); }

          // The start point is offset from the camera on world axes: x from -5 to 5, 5 up, and z
          // from 5 to 10.
          Vector3 skyPos = Camera.main.transform.position + new Vector3(Random.Range(-5.0f,5.0f), 5.0f,Random.Range(5.0f,10.0f));
          VFXManager.QueueVFX(VFXManager.eVFXtype.RainbowBall, skyPos, hit.point);

          CameraFade.StartAlphaFade(new Color32(139, 173, 255, 255), true, 0.5f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellRainbowBall].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;
		
	    // A target closer than 4 units is pushed out to 4 units along the same line; e.g. a point
	    // 2.5 away becomes 4 away. It is then snapped to the navmesh.
	    case PlayerManager.eSpells.Whirlwind:
		  if(!Physics.Raycast(ray, out hit))
		  { hit.point = ray.GetPoint(10.0f); }

		  groundPos = hit.point;
		  if(Vector3.Distance(groundPos, Camera.main.transform.position)<4.0f)
		  { groundPos = Camera.main.transform.position + (groundPos-Camera.main.transform.position).normalized*4.0f; }
		  
		  // Check the Height
		  if(NavMesh.SamplePosition(groundPos, out navMeshHit, 100.0f, ~0))
		  { groundPos = navMeshHit.position; }

          VFXManager.QueueVFX(VFXManager.eVFXtype.Whirlwind, groundPos, Vector3.zero);
		  
		  foreach(CZombie ze in ZombieManager.zombie)
		  { if(!ze.IsActive())			{ continue; }
		    if(!ze.IsAlive())			{ continue; }
			if(ze.Distance(groundPos)>=PlayerManager.spellData[(int)PlayerManager.eSpells.Whirlwind].range) { continue; }

			ze.Kill();
			PlayerManager.GetStats().AddKilledZombiesSpells(1);
		  }

          CameraFade.StartAlphaFade(new Color32(116, 109, 96, 200), true, 0.5f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellWhirlwind].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;
		
	    // Uses the same 4-unit minimum and raises the point to at least 1 unit high. It kills
	    // every active live zombie, whatever its distance.
	    case PlayerManager.eSpells.BlackHole:
		  if(!Physics.Raycast(ray, out hit))
		  { hit.point = ray.GetPoint(10.0f); }

		  groundPos = hit.point;
		  if(Vector3.Distance(groundPos, Camera.main.transform.position)<4.0f)
		  { groundPos = Camera.main.transform.position + (groundPos-Camera.main.transform.position).normalized*4.0f; }
          if(groundPos.y<1.0f) { groundPos.y = 1.0f; }

          VFXManager.QueueVFX(VFXManager.eVFXtype.BlackHole, groundPos, Vector3.zero);
		  
		  foreach(CZombie ze in ZombieManager.zombie)
		  { if(!ze.IsActive())			{ continue; }
		    if(!ze.IsAlive())			{ continue; }

			ze.Kill();
			PlayerManager.GetStats().AddKilledZombiesSpells(1);
		  }

          CameraFade.StartAlphaFade(Color.white, true, 1.0f);
		  StartCoroutine(GUIManager.HighlightGUITexture(GUIManager.iGUI[(int)GUIManager.eGUIelement.IconSpellBlackHole].tex, GUIManager.colorEnabled,  GUIManager.colorHighlighted));
		  PlayerManager.spellData[(int)PlayerManager.spell].timeUsed = Time.time;
          PlayerManager.spell = PlayerManager.eSpells.Force;
		  return true;

	    default:
		  return false;
      }
	}
	
	/// <summary>
	/// Order matters: a dead player or a paused game stops everything, and an Escape flag is
	/// handled on its own. Otherwise the frame's movement is computed, a press goes to the GUI,
	/// then a world target, then a spell cast, and movement triggers a sweep or a drag last.
	/// </summary>
	void Update()
	{ if(PlayerManager.IsDead())		{ return; }
	
	  if(GameManager.GamePaused())		{ return; }
	  
	  // The flag is consumed here with the same logic as the pause button, and no other input is
	  // handled that frame.
	  if(GameManager.bInputEscapePressed)
	  { GameManager.bInputEscapePressed = false;

        if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
        { MenuManager.sceneNameToLoad = GameManager.GetSceneLoadName((int)SceneData.eScene.MainMenu);
          MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Loading);
        }
        else
        { if(GameManager.GamePaused()==false)
          { MenuManager.ChangeCurrentScreen(MenuManager.eMenuScreen.Pause); }
        }
		
		return;
	  }

	  int    iCount    = Input.touchCount;
	  Touch[] iTouches = Input.touches;
	  bool   bDown     = false;
	  bool   bSweep    = false;

      // Shifted every frame even with no button held, so inputMov is always this frame's motion.
      oldInputPos = inputPos;
	  inputPos    = GetInputPos();
	  inputMov    = inputPos - oldInputPos;

	  if(GameManager.isPC)
	  { if(Input.GetMouseButtonDown(0))
	    { bDown = true; downInputPos = Input.mousePosition; }
	    
	    // On PC a sweep needs the button held and more than 2 px of movement this frame.
	    if(Input.GetMouseButton(0) && inputMov.magnitude>2) { bSweep = true; }
	  }
	  else
	  { if(iCount==1)
	    { if(iTouches[0].phase==TouchPhase.Began)		 { bDown      = true;  downInputPos = iTouches[0].position; }
	      else if(iTouches[0].phase==TouchPhase.Moved)	 { bSweep     = true; }
        }
	  }
	  
	  if(bDown==true)
	  { // Check GUI
	    // A press handled by the GUI is not passed to the world.
	    if(InputGUI())		{ return; }

        // Check for a hit with items
  	    Ray ray 					   = Camera.main.ScreenPointToRay(Input.mousePosition);
 	    // All three lookups run on the same ray. Each distance comes from the object's Distance to
 	    // the camera and stays infinite when nothing was found.
 	    RaycastHit hitItem, hitZProjcetile, hitZombie;
		CItem 	   hitItemObj  		   = InputHitItem(ray, out hitItem);
		CVFX	   hitZProjectileObj   = InputHitZombieProjectile(ray, out hitZProjcetile);
		CZombie    hitZombieObj 	   = InputHitZombie(ray, out hitZombie);
		eHitType   hitType 			   = eHitType.None;
		float 	   hitItemDistance     = Mathf.Infinity;
		float	   hitZProjectDistance = Mathf.Infinity;
		float      hitZombieDistance   = Mathf.Infinity;
		
		if(hitItemObj!=null)		{ hitItemDistance     = hitItemObj.Distance(Camera.main.transform.position); }
		if(hitZProjectileObj!=null)	{ hitZProjectDistance = hitZProjectileObj.Distance(Camera.main.transform.position); }
		if(hitZombieObj!=null)		{ hitZombieDistance   = hitZombieObj.Distance(Camera.main.transform.position); }

		// Find the closest object hit
		if( hitItemObj!=null		&&  hitItemDistance<hitZProjectDistance  &&  hitItemDistance<hitZombieDistance   )	{ hitType = eHitType.Item;			}
		else if( hitZProjectileObj!=null &&  hitZProjectDistance<hitItemDistance  &&  hitZProjectDistance<hitZombieDistance ) { hitType = eHitType.ZombieProjectile; }
		else if( hitZombieObj!=null )																						{ hitType = eHitType.Zombie;	 	} // Must check zombies latest because in InputHitZombie() I bypass some deadzombies!
		// Check if the player have enough force
		float forceCost = PlayerManager.SpellForceCost(PlayerManager.spell);
		// A target wins only when strictly nearer than both others, and a zombie is the fallback.
		// Example: an item and a projectile both at 5 with no zombie pick None. forceCost is the
		// cost of whichever spell is selected, including Force.
		PlayerManager.CStats stats = PlayerManager.GetStats();

		switch(hitType)
		{ case eHitType.None:
  		  break;

	      case eHitType.Item:
		    hitItemObj.Take();
		  break;

	      case eHitType.ZombieProjectile:
		    // The projectile explodes at its own position and scores 100 at the hit point.
		    hitZProjectileObj.Explode(hitZProjectileObj.GetPos());
            VFXManager.QueueVFX(VFXManager.eVFXtype.HitEffect2, hitZProjcetile.point-ray.direction*0.4f, Vector3.zero);
            SFXManager.PutPlayerForceHitSound(hitZProjcetile.point);
		    PlayerManager.GetStats().AddScore(100,true,hitZProjcetile.point);
  		  break;

	      case eHitType.Zombie:
		    // A live zombie with too little force takes a plain hit, which is strong on a head
		    // bone or when HitHarder is active. With enough force and Force selected it is killed
		    // and thrown. With another spell selected, nothing happens here and the spell step
		    // below acts.
		    if(hitZombieObj.IsAlive())		  
		    { if(stats.GetForce()<forceCost)
		      { if(hitZombie.transform.name=="Head" || hitZombie.transform.name=="mixamorig:Head" || PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive) 	{ hitZombieObj.GetHit(true);  }
		        else                                 											                                                { hitZombieObj.GetHit(false); } 
		   	    VFXManager.QueueVFX(VFXManager.eVFXtype.HitEffect4, hitZombie.point-ray.direction*0.4f, Vector3.zero);
 		        SFXManager.PutPlayerNoForceHitSound(hitZombie.point);
		      }
		      else if(PlayerManager.spell==PlayerManager.eSpells.Force)
		      { hitZombieObj.Kill();
 		        float rPower = PlayerManager.spellData[(int)PlayerManager.spell].power;
			    if(PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].bActive) { rPower *= PlayerManager.advData[(int)PlayerManager.eAdvTypes.HitHarder].iValue; }
			    // Example: power 500 along ray (0,0,1) gives (0,500,500), an upward, backward
			    // shove at the hit point.
			    hitZombie.rigidbody.AddForceAtPosition((ray.direction+Vector3.up)*rPower,hitZombie.point);
    		    VFXManager.QueueVFX(VFXManager.eVFXtype.HitEffect2, hitZombie.point-ray.direction*0.4f, Vector3.zero);
		        SFXManager.PutPlayerForceHitSound(hitZombie.point);
		        PlayerManager.GetStats().AddForce(-forceCost, true);
		        PlayerManager.GetStats().AddKilledZombiesForce(1);
				
		        // In the Sandbox scene, the tutorial counter moves from tip 1 to 2 once.
		        if(GameManager.sceneData.scene==SceneData.eScene.Sandbox)
		        { if(MenuManager.nTutorialTip==1)
		          { MenuManager.nTutorialTip++;
                    GA.API.Design.NewEvent("Tutorial:Pass2");
			      }
		        }
			  }
		    }
		    else
		    { if(PlayerManager.spell==PlayerManager.eSpells.Force)
			  { if(!draggerActive) { DragZombie(); }
			  }
			}
		  // A dead zombie is dragged only with Force selected and no drag running; DragZombie
		  // raycasts again and charges its own cost.
		  break;
		}
		
		// Try to Execute the spell
		if(PlayerManager.spell!=PlayerManager.eSpells.Force && stats.GetForce()>=forceCost && hitType!=eHitType.Item && hitType!=eHitType.ZombieProjectile)
		{ if(InputSpells(ray, hitZombieObj)==true)
		  { stats.AddForce(-forceCost, true);
		    stats.AddSpellsUsed(1);
		  }
		}
	  }
      
      // Only with Force selected and no drag running. Moving more than 15 px from the press point
      // sweeps; less tries a drag. Example: pressed at (100,100), now at (110,108) is 12.8 px, so
      // DragZombie runs.
      if(bSweep==true && PlayerManager.spell==PlayerManager.eSpells.Force && !draggerActive)
      { if( (inputPos-downInputPos).magnitude > 15.0f )
	    { SweepZombie(); }
	    else
	    { DragZombie(); }
      }


	}	
}
