/*
 * Makes sure the carried-over Persistence and music objects exist, copies stored abilities onto
 * the player and heavy blocks on the first Update, and advances the level sequence when an exit
 * calls IncrementLevel. Abilities are written to Persistence before the next scene loads, and that
 * scene's MainScript applies them.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{
        public string level;
        private BGMScript bgm;
        private Persistence persistence;
        

        void Awake() {
            // Store level name
            this.level = Application.loadedLevelName;

            // Find persistence object, create new one if doesn't exist
            persistence = FindObjectOfType<Persistence>();
            if (!persistence) {
                GameObject gameObject = new GameObject();
                gameObject.name = "Persistence";
                gameObject.tag = "Persistence";
                persistence = gameObject.AddComponent<Persistence>();
            }
            // Set on every scene load so Update runs UpdatePlayer once, after
            // ControllerScript.Start has fetched its Animator.
            persistence.updatePlayer = true;
            
            // Find BGM object, create new one if doesn't exist
            bgm = FindObjectOfType<BGMScript>();
            if(!bgm){
                Instantiate(Resources.Load("BGM"));
			}
        }
        
        /// <summary>
        /// Blocks become pushable only once strength has been earned.
        /// </summary>
        void UpdatePlayer()
        {
            // Find player controller
            ControllerScript player = FindObjectOfType<ControllerScript>();
            player.HasDoubleJump = persistence.wings;
            player.HasFly = persistence.fly;
            player.HasStrong = persistence.strength;
            player.HasHorns = persistence.horns;
            player.UpdateAnimation();
            
            HeavyBlockScript[] heavies = FindObjectsOfType<HeavyBlockScript>();
            foreach (var block in heavies) {
                block.Heavy = persistence.strength;
            }
        }
        
        // Update is called once per frame
        void Update ()
        {
		if (persistence.updatePlayer) {
			UpdatePlayer();
                        persistence.updatePlayer = false;
		}
            if (Input.GetButtonDown("Menu")) {
                Application.LoadLevel("Title");
            }
        }

        /// <summary>
        /// Follows Title, Level0, Level1, Level2, Credits, then back to Title, and grants an
        /// ability at Level0 and Level1 by choice. Example: good at Level0 gives wings, then good
        /// at Level1 adds fly; evil twice gives strength, then horns.
        /// </summary>
        public void IncrementLevel(bool goodChoice) {

            if (level == "Title") {

                // Initialize all abilities to false before starting
                persistence.wings = false;
                persistence.strength = false;
                persistence.fly = false;
				persistence.horns = false;
                level = "Level0";

            } else if (level == "Level0") {

                if (goodChoice) {
                    persistence.wings = true;
                } else {
                    persistence.strength = true;
                }
                level = "Level1";

            } else if (level == "Level1"){

                if (goodChoice && persistence.wings) {
                    persistence.fly = true;
                } else if (!goodChoice && persistence.wings) {
                    persistence.strength = true;
                } else if (goodChoice && persistence.strength) {
                    persistence.wings = true;
                } else if (!goodChoice && persistence.strength) {
					persistence.horns = true;
                }
                level = "Level2";

            } else if (level == "Level2") {

                level = "Credits";

            } else {
                // Any other scene name, Credits included, leads back to the title.
                level = "Title";
            }
            Application.LoadLevel(level);
        }
}
