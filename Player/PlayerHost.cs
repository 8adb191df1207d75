/*
 * Drives the game from typed text commands. The constructor only stores the output writer, prefs
 * file, screen size, build name and device name; Start must run first, since it resets EngineHost,
 * points its output and PlayerPrefs at them, installs the build's scenes, loads level 0 and runs
 * one frame. Execute splits a line into words, and Run dispatches on the first word. Input
 * commands write the static Input state and usually advance one or two frames through Frame, which
 * sets Finished once the game requests quit. The show, objects, prefs and settings commands only
 * read the scene and print.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Plays the host's part: holds the build's scene list, starts scene 0, steps frames and turns
	/// typed commands into the player's input. Tests drive it the same way.
	/// </summary>
	public partial class PlayerHost
	{
		/// <summary>
		/// Every report and error message goes here; Start also routes EngineHost's output to this
		/// writer's WriteLine.
		/// </summary>
		readonly TextWriter output;
		readonly string prefsPath, build, gpu;
		readonly int width, height;
		public bool Finished { get; private set; }

		public PlayerHost(TextWriter output, string prefsPath, int width = 1024, int height = 768, string build = "game", string gpu = null)
		{
			// A null gpu falls back to a fixed device name, which Start copies into
			// SystemInfo.graphicsDeviceName.
			this.gpu = gpu ?? "Stand-in renderer";
			this.output = output; this.prefsPath = prefsPath; this.width = width; this.height = height; this.build = build;
		}

		/// <summary>
		/// Reset comes first so that the output, prefs path and screen size set after it are not
		/// cleared. Reload follows FilePath so that prefs are read from this host's file, and the
		/// screen size is set before the first level loads.
		/// </summary>
		public void Start()
		{
			EngineHost.Reset();
			EngineHost.Output = output.WriteLine;
			SystemInfo.graphicsDeviceName = gpu;
			PlayerPrefs.FilePath = prefsPath;
			PlayerPrefs.Reload();
			Screen.width = width; Screen.height = height;
			Scenes.Install(build);
			EngineHost.LoadLevelNow(EngineHost.Levels[0]);
			// One frame runs at once, so the first scene has already stepped before any command
			// arrives.
			Frame();
		}
		public void Stop() { EngineHost.Shutdown(); }

		/// <summary>
		/// With targetFrameRate 60 a frame is 1/60 ≈ 0.0167 s; with 0 or a negative rate it falls
		/// back to 30 fps, which is 0.0333 s.
		/// </summary>
		float FrameTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
		void Frame()
		{
			EngineHost.Step(FrameTime);
			if (EngineHost.QuitRequested) Finished = true;
		}
		void Wait(float seconds)
		{
			// The 1e-5 margin absorbs float drift in the running total: "wait 1" at 30 fps stops
			// after 30 frames even if t sums to 0.99999. The loop also ends early once the game
			// quits.
			for (float t = 0; t < seconds - 1e-5f && !Finished; t += FrameTime) Frame();
		}

		/// <summary>
		/// Invariant culture makes "0.5" parse the same on every machine locale; a bad number
		/// throws FormatException, which Execute reports.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public void Execute(string line)
		{
			string[] a = Words(line);
			// Blank lines and lines starting with # are skipped, so command scripts can hold
			// comments.
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			// Only bad numbers (FormatException) and missing words (IndexOutOfRangeException from
			// a[n]) are turned into a "?" line; any other exception propagates to the caller.
			try { Run(a, line.Trim()); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				output.WriteLine("? " + line.Trim() + "  (type help for the commands)");
			}
		}

		// Words split at spaces; "a path with spaces" in double quotes is one word.
		static string[] Words(string line)
		{
			List<string> words = new List<string>();
			// Group 1 holds a quoted word without its quotes, and group 2 holds a run of
			// non-spaces. For example, set "/UI Root/Slider" 0.5 gives three words, while a lone
			// unclosed quote in "abc stays part of its word.
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
				words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
			return words.ToArray();
		}

		void Run(string[] a, string line)
		{
			switch (a[0])
			{
				case "help": output.WriteLine(Help); break;
				case "wait": Wait(F(a[1])); break;
				// Without N one frame runs, and N ≤ 0 runs none; the loop stops early if the game
				// quits meanwhile.
				case "step": for (int i = a.Length > 1 ? int.Parse(a[1]) : 1; i > 0 && !Finished; i--) Frame(); break;
				case "tap":
					// Began and Ended use the same points, so the Ended frame reports a
					// deltaPosition of zero.
					Touch(TouchPhase.Began, a, 1); Frame();
					Touch(TouchPhase.Ended, a, 1); Frame();
					break;
				case "touch":
					Touch((TouchPhase)Enum.Parse(typeof(TouchPhase), a[1], true), a, 2); Frame();
					break;
				case "mouse": Input.MousePosition = new Vector3(F(a[1]), F(a[2]), 0); Frame(); break;
				case "click":
					{
						// The button index is the optional fourth word; 0 is the default.
						int b = a.Length > 3 ? int.Parse(a[3]) : 0;
						Input.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
						Input.MouseDown[b] = Input.MouseHeld[b] = true; Frame();
						Input.MouseHeld[b] = false; Input.MouseUp[b] = true; Frame();
						break;
					}
				case "press":
					{
						int b = a.Length > 3 ? int.Parse(a[3]) : 0;
						Input.MousePosition = new Vector3(F(a[1]), F(a[2]), 0);
						Input.MouseDown[b] = Input.MouseHeld[b] = true; Frame();
						break;
					}
				case "release":
					{
						int b = a.Length > 1 ? int.Parse(a[1]) : 0;
						Input.MouseHeld[b] = false; Input.MouseUp[b] = true; Frame();
						break;
					}
				case "key":
					Input.KeysDown.Add(Input.KeyName(a[1])); Input.KeysHeld.Add(Input.KeyName(a[1])); Frame();
					Input.KeysHeld.Remove(Input.KeyName(a[1])); Input.KeysUp.Add(Input.KeyName(a[1])); Frame();
					break;
				case "keydown": Input.KeysDown.Add(Input.KeyName(a[1])); Input.KeysHeld.Add(Input.KeyName(a[1])); Frame(); break;
				case "keyup": Input.KeysHeld.Remove(Input.KeyName(a[1])); Input.KeysUp.Add(Input.KeyName(a[1])); Frame(); break;
				// axis and tilt run no frame; the value is read on whichever frame a later command
				// runs.
				case "axis": Input.Axes[a[1]] = F(a[2]); break;
				case "tilt": Input.Acceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
				case "send": Send(a); break;
				case "set": SetWidget(a); break;
				case "contact": Contact(a); break;
				case "static": SetStatic(a); break;
				// load and screen also run no frame.
				case "load": EngineHost.LoadLevelNow(a[1]); break;
				case "screen": Screen.width = int.Parse(a[1]); Screen.height = int.Parse(a[2]); break;
				case "show": Show(); break;
				case "objects": foreach (GameObject g in EngineHost.RootObjects()) Tree(g, 0); break;
				case "prefs":
					foreach (KeyValuePair<string, object> kv in PlayerPrefs.All())
						output.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
					break;
				case "settings":
					// NeverSleep is printed by name; any other timeout is printed as its number.
					output.WriteLine("sleepTimeout " + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? "NeverSleep" : Screen.sleepTimeout.ToString())
						+ ", targetFrameRate " + Application.targetFrameRate + ", antiAliasing " + QualitySettings.antiAliasing
						+ ", GPU \"" + SystemInfo.graphicsDeviceName + "\", menu font filter " + Scenes.MenuSkin.font.material.mainTexture.filterMode);
					break;
				// Program's read loop checks Finished and stops reading stdin.
				case "quit": Finished = true; break;
				default: output.WriteLine("? " + line + "  (type help for the commands)"); break;
			}
		}

		// Touches: "tap X Y", "touch began|moved|stationary|ended X Y [X2 Y2]" (a second finger after the first).
		void Touch(TouchPhase phase, string[] a, int at)
		{
			List<Touch> touches = new List<Touch>();
			// Coordinates are read in pairs from word at, and the pair's index becomes the
			// fingerId. For example, "touch moved 10 20 30 40" gives finger 0 at (10,20) and
			// finger 1 at (30,40). A trailing odd word is ignored.
			for (int f = 0; at + 1 < a.Length; f++, at += 2)
			{
				Vector2 p = new Vector2(F(a[at]), F(a[at + 1]));
				// FirstOrDefault yields a default Touch for a new finger, so `had` decides whether
				// a delta from the previous position exists.
				Touch old = Input.CurrentTouches.FirstOrDefault(t => t.fingerId == f);
				bool had = Input.CurrentTouches.Any(t => t.fingerId == f);
				touches.Add(new Touch
				{
					fingerId = f, position = p, phase = phase, tapCount = 1, deltaTime = FrameTime,
					deltaPosition = had ? p - old.position : Vector2.zero
				});
			}
			// With no coordinates, the current fingers are kept at their last points and only
			// their phase changes; for example, "touch ended" lifts every finger.
			if (touches.Count == 0) touches = Input.CurrentTouches.Select(t => { t.phase = phase; return t; }).ToList();
			// The whole touch set is replaced, so fingers not named in this command are dropped.
			Input.CurrentTouches = touches;
		}

		// "send PATH MESSAGE [VALUE]": what a UI button does, a message to an object.
		void Send(string[] a)
		{
			GameObject g = GameObject.Find(a[1]);
			if (!g) { output.WriteLine("no object " + a[1]); return; }
			// The value words are rejoined with single spaces and converted by Value.
			// DontRequireReceiver keeps a missing method from raising an error.
			g.SendMessage(a[2], a.Length > 3 ? Value(string.Join(" ", a.Skip(3))) : null, SendMessageOptions.DontRequireReceiver);
		}
		static object Value(string v)
		{
			int i; float f; bool b;
			// Order matters: "2" becomes an int, "2.5" a float, "True" a bool, and "/UI Root" the
			// Transform of that object if it exists. Anything else stays the raw string.
			if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
			if (float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
			if (bool.TryParse(v, out b)) return b;
			// An object's path stands for its Transform (a target handed to ChangeTarget).
			GameObject named = v.StartsWith("/") ? GameObject.Find(v) : null;
			if (named) return named.transform;
			return v;
		}

		// "set PATH VALUE": what a finger does to a widget: a slider's value, a checkbox on or off, a popup's choice.
		void SetWidget(string[] a)
		{
			GameObject g = GameObject.Find(a[1]);
			if (!g) { output.WriteLine("no object " + a[1]); return; }
			string v = string.Join(" ", a.Skip(2));
			// The first widget type found wins: slider, then checkbox, then popup. For a checkbox,
			// any value other than on or true unchecks it.
			if (g.GetComponent<UISlider>()) g.GetComponent<UISlider>().sliderValue = F(v);
			else if (g.GetComponent<UICheckbox>()) g.GetComponent<UICheckbox>().isChecked = v == "on" || v == "true";
			else if (g.GetComponent<UIPopupList>()) g.GetComponent<UIPopupList>().selection = v;
			else { output.WriteLine("no widget at " + a[1]); return; }
			// A frame runs only when a widget was actually set.
			Frame();
		}

		// "contact A B [enter|stay|exit]": a contact between two objects, reported to both as the
		// physics engine would: OnTrigger... when either collider is a trigger, else OnCollision...
		void Contact(string[] a)
		{
			GameObject x = GameObject.Find(a[1]), y = GameObject.Find(a[2]);
			// When both objects are missing, only the first path is named.
			if (!x || !y) { output.WriteLine("no object " + (x ? a[2] : a[1])); return; }
			// The phase word is capitalised, so "STAY" becomes "Stay" and a missing word gives
			// "Enter". A quoted empty word throws IndexOutOfRangeException, which Execute reports.
			string phase = a.Length > 3 ? char.ToUpperInvariant(a[3][0]) + a[3].Substring(1).ToLowerInvariant() : "Enter";
			bool trigger = (x.collider && x.collider.isTrigger) || (y.collider && y.collider.isTrigger);
			// Each object is told about the other, as both colliders in a physics contact would
			// be.
			Report(x, y, phase, trigger);
			Report(y, x, phase, trigger);
			Frame();
		}
		static void Report(GameObject to, GameObject other, string phase, bool trigger)
		{
			if (!to) return;
			// Velocity is taken as the other's minus this one's, and a missing rigidbody counts as
			// still. For example, other (5,0,0) and this (2,0,0) give (3,0,0).
			Vector3 v = (other.rigidbody ? other.rigidbody.velocity : Vector3.zero) - (to.rigidbody ? to.rigidbody.velocity : Vector3.zero);
			// A trigger receives the other's Collider. A collision receives a Collision with one
			// contact point at the other's position, whose normal points from the other toward
			// this object.
			object info = trigger ? (object)other.collider : new Collision
			{
				gameObject = other, collider = other.collider, relativeVelocity = v,
				contacts = new[] { new ContactPoint { point = other.transform.position, normal = (to.transform.position - other.transform.position).normalized, thisCollider = to.collider, otherCollider = other.collider } }
			};
			// The message name is built from the kind and the phase, for example
			// "OnCollisionEnter" or "OnTriggerExit".
			to.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, info, SendMessageOptions.DontRequireReceiver);
		}

		public static string PathOf(GameObject g)
		{
			string p = "";
			// The path is built by walking up to the root. For example, Camera under UI Root gives
			// "/UI Root/Camera", which is the leading-slash form Value recognises.
			for (Transform t = g.transform; t != null; t = t.parent) p = "/" + t.name + p;
			return p;
		}

		void Tree(GameObject g, int depth)
		{
			// Each level indents two spaces. Transform is left out of the component list, Off
			// marks disabled behaviours and colliders, and rotation is shown only when it differs
			// from identity.
			output.WriteLine(new string(' ', depth * 2) + g.name + (g.activeSelf ? "" : " (inactive)") + " at " + g.transform.localPosition
				+ " scale " + g.transform.localScale + " ["
				+ string.Join(", ", g.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name + (Off(c) ? " (off)" : ""))) + "]"
				+ (g.transform.localRotation == Quaternion.identity ? "" : " turned " + g.transform.localEulerAngles));
			// Children print depth-first right after their parent.
			foreach (Transform c in g.transform) Tree(c.gameObject, depth + 1);
		}

		/// <summary>What the screen holds now: the scene, what OnGUI drew, labels, sprites (at their world
		/// positions), sliders, checkboxes, pictures, texts and the sounds playing.</summary>
		void Show()
		{
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0} \"{1}\" at {2:0.00}s, timeScale {3}, screen {4}x{5}",
				Application.loadedLevel, Application.loadedLevelName, Time.timeSinceLevelLoad, Time.timeScale, Screen.width, Screen.height));
			foreach (string d in GUI.Drawn) output.WriteLine("  gui " + d);
			// Only objects active in the hierarchy are listed; disabled components and types
			// Describe returns null for print nothing.
			foreach (GameObject g in EngineHost.AllObjects().Where(g => g.activeInHierarchy))
				foreach (Component c in g.GetComponents<Component>())
				{
					if (Off(c)) continue;
					string what = Describe(c);
					if (what != null) output.WriteLine("  " + PathOf(g) + " " + what);
				}
			foreach (string u in EngineHost.OpenedURLs) output.WriteLine("  url opened: " + u);
			foreach (string b in Graphics.Passes) output.WriteLine("  image pass " + b);
		}
		static string Describe(Component c)
		{
			Vector3 p = c.transform.position;
			string at = string.Format(CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
			// The first matching type wins, so Renderer stays last, after the specific types it
			// would otherwise swallow.
			if (c is UILabel) return "label \"" + ((UILabel)c).text + "\"" + at;
			if (c is UISprite) return "sprite " + ((UISprite)c).spriteName + at;
			if (c is UISlider) return "slider " + ((UISlider)c).sliderValue.ToString("0.##", CultureInfo.InvariantCulture);
			if (c is UICheckbox) return "checkbox " + (((UICheckbox)c).isChecked ? "on" : "off");
			if (c is AudioSource && ((AudioSource)c).isPlaying)
			{
				AudioSource s = (AudioSource)c;
				return string.Format(CultureInfo.InvariantCulture, "audio {0} {1}, volume {2:0.##}{3}", s.clip ? s.clip.name : "none",
					s.isPlaying ? "playing" : "stopped", s.volume, s.mute ? ", muted" : "");
			}
			if (c is MeshFilter && ((MeshFilter)c).sharedMesh)
			{
				Mesh m = ((MeshFilter)c).sharedMesh;
				Bounds b = m.bounds;
				return string.Format(CultureInfo.InvariantCulture, "mesh {0} vertices, bounds ({1:0.##}, {2:0.##}, {3:0.##}) to ({4:0.##}, {5:0.##}, {6:0.##})",
					m.vertexCount, b.min.x, b.min.y, b.min.z, b.max.x, b.max.y, b.max.z) + (m.uv.Length > 0 ? ", uv " + Uvs(m) : "");
			}
			if (c is Animation && ((Animation)c).isPlaying)
				return "animation " + string.Join(", ", ((Animation)c).Cast<AnimationState>().Where(s => s.enabled)
					.Select(s => s.name + " at " + s.time.ToString("0.##", CultureInfo.InvariantCulture) + "/" + s.length.ToString("0.##", CultureInfo.InvariantCulture)));
			if (c is GUIText) return "text \"" + ((GUIText)c).text + "\"";
			if (c is TextMesh) return "text \"" + ((TextMesh)c).text.Replace("\n", "\\n") + "\"";
			if (c is GUITexture)
			{
				GUITexture t = (GUITexture)c;
				Rect r = t.pixelInset;
				return string.Format(CultureInfo.InvariantCulture, "picture {0} inset ({1:0.#}, {2:0.#}, {3:0.#}x{4:0.#}) colour ({5:0.##}, {6:0.##}, {7:0.##}, {8:0.##})",
					t.texture ? t.texture.name : "none", r.x, r.y, r.width, r.height, t.color.r, t.color.g, t.color.b, t.color.a);
			}
			if (c is Renderer)
			{
				Renderer r = (Renderer)c;
				SkinnedMeshRenderer s = r as SkinnedMeshRenderer;
				// Off does not cover renderers, so a disabled one is still listed, marked
				// "hidden". A skinned renderer with a mesh adds the mesh and its bone count.
				return (r.enabled ? "" : "hidden ") + (s != null && s.sharedMesh != null ? "skinned " + MeshText(s.sharedMesh) + ", " + s.bones.Length + " bones; " : "")
					+ "materials " + string.Join(", ", r.sharedMaterials.Select(MaterialText));
			}
			return null;
		}
		// A material by its name (else its shader's), its picture's name (else size), colour, render queue
		// and, when it is moved, its picture's offset.
		static string MaterialText(Material m)
		{
			// An empty material slot prints "none".
			if (m == null) return "none";
			Texture t = m.mainTexture;
			Vector2 o = m.mainTextureOffset;
			// An empty material name falls back to the shader's name. A texture without a name
			// prints its size, for example " 16x16". The offset is added only when it is non-zero.
			return string.Format(CultureInfo.InvariantCulture, "{0}{1} colour ({2:0.##}, {3:0.##}, {4:0.##}, {5:0.##}) queue {6}",
				m.name != "" || m.shader == null ? m.name : m.shader.name, t ? " " + (t.name != "" ? t.name : t.width + "x" + t.height) : "",
				m.color.r, m.color.g, m.color.b, m.color.a, m.renderQueue)
				+ (o == Vector2.zero ? "" : string.Format(CultureInfo.InvariantCulture, " offset ({0:0.##}, {1:0.##})", o.x, o.y));
		}
		static string MeshText(Mesh m)
		{
			Bounds b = m.bounds;
			return string.Format(CultureInfo.InvariantCulture, "mesh {0}: {1} vertices, {2} triangles, bounds ({3:0.##}, {4:0.##}, {5:0.##}) size ({6:0.##}, {7:0.##}, {8:0.##}), uv {9}",
				m.name, m.vertexCount, m.triangles.Length / 3, b.center.x, b.center.y, b.center.z, b.size.x, b.size.y, b.size.z, Uvs(m));
		}
		/// <summary>
		/// At most the first eight UVs are printed, to keep lines short.
		/// </summary>
		static string Uvs(Mesh m) { return string.Join(" ", m.uv.Take(8).Select(u => string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##})", u.x, u.y))); }

		/// <summary>
		/// In this verbatim string a doubled quote prints as a single quote.
		/// </summary>
		public const string Help = @"commands:
  wait SECONDS            let the game run
  step [N]                run N frames (1)
  tap X Y                 a one-finger tap at screen point X Y (0,0 is bottom left)
  touch began|moved|stationary|ended X Y [X2 Y2]   set the touches for one frame
  mouse X Y               move the mouse
  click X Y [BUTTON]      press and release a mouse button (0 left, 1 right)
  press X Y [BUTTON] / release [BUTTON]   hold a mouse button / let it go
  key NAME                press and release a key (escape, space, a, ...)
  keydown NAME / keyup NAME
  axis NAME VALUE         set an input axis (Horizontal, Mouse X, ...)
  tilt X Y Z              set the accelerometer
  send PATH MESSAGE [VALUE]   send a message to an object, as a UI button does (VALUE /PATH: that object's Transform)
  set PATH VALUE          set a slider (0..1), a checkbox (on/off) or a popup list's choice
  (a path with spaces goes in double quotes: ""/UI Root/Camera"")
  contact A B [enter|stay|exit]   a contact between two objects (OnCollision.../OnTrigger...)
  static CLASS.FIELD VALUE   set a static field of a game class, as a script no scene holds would
  load SCENE              load a scene by name
  screen W H              set the screen size
  show                    what the screen holds
  objects                 the scene's objects (place, scale, parts, turn)
  prefs                   the stored PlayerPrefs
  settings                the device settings the game made
  quit";
	}
}
