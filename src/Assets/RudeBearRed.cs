/*
 * Runs a scripted, menu-driven battle scene in which the player's creature (RUDE BEAR or SHEEP)
 * faces one of three enemies. Nearly all state is held in which renderers are visible, plus four
 * private flags. A caller starts a round with Stage, and after a short delay the main menu
 * appears. From then on, Update raycasts from the mouse to find the clickable option under the
 * cursor, highlights it on hover and, on click, opens a submenu or starts a dialogue coroutine. A
 * clickable option is one whose tag is "Bear" and whose layer is 0; detag resets every option to
 * "Wizard" on layer 2, Unity's Ignore Raycast layer. A winning move sets the Manager's succeeded
 * flag and slides the enemy health bar away in FixedUpdate.
 */
using UnityEngine;
using System.Collections;

public class RudeBearRed : MonoBehaviour {
    /// <summary>
    /// Assigned to the Manager object's AudioSource and played when the flute item is used.
    /// </summary>
    public AudioClip Flutemusic;
    /// <summary>
    /// First object tagged "Manager" found in Start; its Manager component's succeeded flag marks a
    /// won battle, and its AudioSource plays the flute clip.
    /// </summary>
    private GameObject Manager;
    public GameObject Attacks;
    /// <summary>
    /// Moved left each physics step while barslide is set, until it passes a fixed x position.
    /// </summary>
    public GameObject Enemyhealth;
    public GameObject Playerhealth;
    public GameObject Items;
    public GameObject Options;

    /// <summary>
    /// Whether this renderer is enabled is the only record of which creature is out; FightMenu,
    /// changeppetc, launchattack, Awakening, Flute and Tryswitch all test it.
    /// </summary>
    public GameObject RudeBear;
    public GameObject Sheep;

    /// <summary>
    /// Each enemy shows only when its renderer is enabled, and enemy() and enemysequence use that
    /// to tell which one is present; a won fight hides the renderer.
    /// </summary>
    public GameObject Radfish;
    public GameObject Smashy;
    public GameObject Wizard;

    /// <summary>
    /// Wildx and appeared are the two lines of the message box; every intro, prompt and battle
    /// message is written into them.
    /// </summary>
    public GameObject Wildx;
    public GameObject appeared;
    public GameObject enemylevel;
    public GameObject enemyname;
    public GameObject playername;
    public GameObject playerlevel;
    public GameObject playermaxhp;
    public GameObject playerhp;
    public GameObject menubottom;
    public GameObject menutop;

    public GameObject FIGHT;
    public GameObject ITEM;
    public GameObject PKMN;
    public GameObject RUN;

    /// <summary>
    /// Labels of the fight panel: type and attacktype show the hovered move's type, pp its PP, and
    /// haze to swagger the move names.
    /// </summary>
    public GameObject type;
    public GameObject attacktype;
    public GameObject pp;
    public GameObject haze;
    public GameObject pound;
    public GameObject slash;
    public GameObject swagger;

    /// <summary>
    /// Clickable colliders for the four move slots, separate from the text labels above; each one's
    /// parent renderer acts as its hover highlight.
    /// </summary>
    public GameObject hazeoption;
    public GameObject poundoption;
    public GameObject slashoption;
    public GameObject swaggeroption;

    /// <summary>
    /// Each item has a visible label (awakening, flute, cancel) and a clickable counterpart with
    /// the "ob" suffix.
    /// </summary>
    public GameObject awakening;
    public GameObject awakeningob;
    public GameObject flute;
    public GameObject fluteob;
    public GameObject cancel;
    public GameObject cancelob;
    /// <summary>
    /// Level text in the switch menu, showing "SLP" while the bear sleeps.
    /// </summary>
    public GameObject SLP;

    /// <summary>
    /// Switch-creature panel; RBob and Sheepob are its clickable entries.
    /// </summary>
    public GameObject pokemonmenu;
    public GameObject RBob;
    public GameObject Sheepob;


    /// <summary>
    /// Only written and read inside Stage; the other code tells the enemy apart by renderer
    /// visibility.
    /// </summary>
    private int stagechoice;
    /// <summary>
    /// True while RUDE BEAR is asleep; set only by Stage 2 and cleared by Stage, Awakening and
    /// Flute. While it is set, every RUDE BEAR move fails.
    /// </summary>
    private bool sleepingbear;

    /// <summary>
    /// Gates all mouse input in Update; Text clears it and MainMenu and PokeMenu set it.
    /// </summary>
    private bool playerhascontrol;

    /// <summary>
    /// While true, FixedUpdate slides the enemy health bar off to the left.
    /// </summary>
    private bool barslide;


    // Use this for initialization
    void Start() {
        // Makes every option unclickable and hides all highlights before any Stage call, so no
        // stale option can be hit.
        detag();
        playerhascontrol = false;
        // If several objects carry the tag, the first one returned is used; if none do, Manager
        // stays null.
        GameObject[] managers = GameObject.FindGameObjectsWithTag("Manager");
        foreach(GameObject m in managers){
            Manager = m;
            break;
        }
    }

    /// <summary>
    /// Shows RUDE BEAR when no is 0 and SHEEP for any other value, hiding the other sprite, and
    /// writes that creature's name, level and HP into the status panel.
    /// </summary>
    public void Pokemonout(int no) {
        if (no == 0) {
            Sheep.renderer.enabled = false;
            RudeBear.renderer.enabled = true;
            playername.GetComponent<TextMesh>().text = "RUDE BEAR";
            // A sleeping bear shows "SLP" where its level would be, so sleepingbear has to be set
            // before this call for the label to be right.
            if (sleepingbear) {
                playerlevel.GetComponent<TextMesh>().text = "SLP";
            }
            else {
                playerlevel.GetComponent<TextMesh>().text = ":L 69";
            }
            playermaxhp.GetComponent<TextMesh>().text = "9001";
            playerhp.GetComponent<TextMesh>().text = "1337";
        }
        else {
            Sheep.renderer.enabled = true;
            RudeBear.renderer.enabled = false;
            playername.GetComponent<TextMesh>().text = "SHEEP";
            playerlevel.GetComponent<TextMesh>().text = ":L 5";
            playermaxhp.GetComponent<TextMesh>().text = "26";
            playerhp.GetComponent<TextMesh>().text = "3";
        }
    }
    /// <summary>
    /// Entry point for one round; it resets barslide, input and sleep, picks the enemy by stage
    /// number, sends out the opening creature and starts the delayed menu.
    /// </summary>
    public void Stage(int stage) {
        barslide = false;
        playerhascontrol = false;
        stagechoice = stage;
        // Clear sleep first so only stage 2 starts with a sleeping bear; stage 2 sets it again
        // just before Pokemonout so the level reads "SLP".
        sleepingbear = false;
        if (stagechoice == 0) {
            Wildx.GetComponent<TextMesh>().text = "A wild SMASHY";
            enemyname.GetComponent<TextMesh>().text = "SMASHY";
            Smashy.renderer.enabled = true;
            enemylevel.GetComponent<TextMesh>().text = ":L 12";
            Pokemonout(0);
        }
        else if (stagechoice == 1) {
            Wildx.GetComponent<TextMesh>().text = "A wild RADFISH";
            enemyname.GetComponent<TextMesh>().text = "RADFISH";
            Radfish.renderer.enabled = true;
            enemylevel.GetComponent<TextMesh>().text = ":L 42";
            // The RADFISH round is the only one that opens with SHEEP out, so the player has to
            // switch to RUDE BEAR to get the winning move.
            Pokemonout(1);
        }
        else if (stagechoice == 2) {
            Wildx.GetComponent<TextMesh>().text = "A wild THE WIZARD";
            enemyname.GetComponent<TextMesh>().text = "THE WIZARD";
            Wizard.renderer.enabled = true;
            enemylevel.GetComponent<TextMesh>().text = ":L 66";
            sleepingbear = true; Pokemonout(0);
        }
        // These lines are shown for any stage number; for a value other than 0 to 2 no enemy
        // sprite is enabled and Wildx keeps its old text.
        Wildx.renderer.enabled = true;
        appeared.renderer.enabled = true;
        // Input stays off (cleared above) until Battle opens the main menu.
        StartCoroutine(Battle());

    }

    /// <summary>
    /// Opens the switch panel: Text first clears the other menus, then the panel and its children
    /// are shown, and only the two creature entries are made clickable.
    /// </summary>
    void PokeMenu() {
        Text();
        pokemonmenu.renderer.enabled = true;
        foreach (Transform child in pokemonmenu.transform) {
            child.renderer.enabled = true;
        }
        // detag also calls invisall, so both creature highlights start hidden.
        detag();
        RBob.tag = "Bear";
        RBob.layer = 0;
        Sheepob.tag = "Bear";
        Sheepob.layer = 0;
        enemyname.renderer.enabled = false;
        enemylevel.renderer.enabled = false;
        playername.renderer.enabled = false;
        playerlevel.renderer.enabled = false;
        playermaxhp.renderer.enabled = false;
        playerhp.renderer.enabled = false;
        Wildx.renderer.enabled = true;
        appeared.renderer.enabled = true;
        Wildx.GetComponent<TextMesh>().text = "Bring out which";
        appeared.GetComponent<TextMesh>().text = "character?";
        playerhascontrol = true;
        // Mirrors Pokemonout's sleeping level text for the panel entry.
        if (sleepingbear) { SLP.GetComponent<TextMesh>().text = "SLP";
        }
        else { SLP.GetComponent<TextMesh>().text = ":L 69";
        }

    }

    /// <summary>
    /// Shows the main menu with FIGHT, ITEM, PKMN and RUN clickable and hands input back to the
    /// player; every finished dialogue that returns to the menu does so through here.
    /// </summary>
    void MainMenu() {
        // Resets every option before re-enabling only the four main ones, so options from the
        // fight, item or switch panels stop being clickable.
        detag();
        Items.renderer.enabled = false;
        awakening.renderer.enabled = false;
        flute.renderer.enabled = false;
        cancel.renderer.enabled = false;
        playername.renderer.enabled = true;
        playerlevel.renderer.enabled = true;
        playerhp.renderer.enabled = true;
        playermaxhp.renderer.enabled = true;
        Wildx.renderer.enabled = false;
        appeared.renderer.enabled = false;
        menubottom.renderer.enabled = true;
        menutop.renderer.enabled = true;
        Options.renderer.enabled = true;
        playerhascontrol = true;
        RUN.tag = "Bear";
        PKMN.tag = "Bear";
        ITEM.tag = "Bear";
        FIGHT.tag = "Bear";
        RUN.layer = 0;  PKMN.layer = 0;  ITEM.layer = 0;  FIGHT.layer = 0;
    }
    /// <summary>
    /// Swaps the status panel for the item list and makes the three item entries clickable;
    /// playerhascontrol is left as it is, since this is only reached from the main menu, where it
    /// is already true.
    /// </summary>
    void ItemMenu() {
        detag();
        fluteob.tag = "Bear";
        awakeningob.tag = "Bear";
        cancelob.tag = "Bear";
        fluteob.layer = 0;
        awakeningob.layer = 0;
        cancelob.layer = 0;
        playername.renderer.enabled = false;
        playerlevel.renderer.enabled = false;
        playerhp.renderer.enabled = false;
        playermaxhp.renderer.enabled = false;
        Items.renderer.enabled = true;
        awakening.renderer.enabled = true;
        flute.renderer.enabled = true;
        cancel.renderer.enabled = true;
    }
    /// <summary>
    /// Puts every clickable object on tag "Wizard" and layer 2 (Ignore Raycast), so the mouse ray
    /// passes through them and Update's "Bear" checks fail; each menu method then re-enables just
    /// its own options.
    /// </summary>
    void detag() { RUN.tag = "Wizard"; PKMN.tag = "Wizard"; ITEM.tag = "Wizard"; FIGHT.tag = "Wizard";poundoption.tag = "Wizard"; hazeoption.tag = "Wizard"; swaggeroption.tag = "Wizard";
    slashoption.tag = "Wizard"; fluteob.tag = "Wizard"; awakeningob.tag = "Wizard"; cancelob.tag = "Wizard";
    RBob.tag = "Wizard"; Sheepob.tag = "Wizard"; RBob.layer = 2; Sheepob.layer = 2;
        RUN.layer = 2; PKMN.layer = 2; ITEM.layer = 2; FIGHT.layer = 2;
        poundoption.layer = 2; hazeoption.layer = 2; swaggeroption.layer = 2; slashoption.layer = 2;
        fluteob.layer = 2; awakeningob.layer = 2; cancelob.layer = 2;
        invisall();
    }
    /// <summary>
    /// Hides the hover highlight (parent renderer) of every option, so Update can turn on exactly
    /// one.
    /// </summary>
    void invisall() {
        RUN.transform.parent.renderer.enabled = false;
        PKMN.transform.parent.renderer.enabled = false;
        ITEM.transform.parent.renderer.enabled = false;
        FIGHT.transform.parent.renderer.enabled = false;
        poundoption.transform.parent.renderer.enabled = false;
        hazeoption.transform.parent.renderer.enabled = false;
        swaggeroption.transform.parent.renderer.enabled = false;
        slashoption.transform.parent.renderer.enabled = false;
        awakeningob.transform.parent.renderer.enabled = false;
        cancelob.transform.parent.renderer.enabled = false;
        fluteob.transform.parent.renderer.enabled = false;
        RBob.transform.parent.renderer.enabled = false;
        Sheepob.transform.parent.renderer.enabled = false;
    }

    /// <summary>
    /// Opens the move panel. The first slot is always clickable; the other three are clickable only
    /// when RUDE BEAR is out.
    /// </summary>
    void FightMenu() {
        // Fills type and PP for the first slot up front, so the panel shows something before
        // anything is hovered.
        changeppetc(0);
        Attacks.renderer.enabled = true;
        haze.renderer.enabled = true;
        pound.renderer.enabled = true;
        swagger.renderer.enabled = true;
        slash.renderer.enabled = true;
        type.renderer.enabled = true;
        attacktype.renderer.enabled = true;
        pp.renderer.enabled = true;
        // detag does not touch these labels, so they stay visible while the main options are
        // disabled.
        detag();
        menubottom.renderer.enabled = false;
        menutop.renderer.enabled = false;
        Options.renderer.enabled = false;
        hazeoption.tag = "Bear";
        hazeoption.layer = 0;



        if (RudeBear.renderer.enabled) {
            poundoption.tag = "Bear";
            swaggeroption.tag = "Bear";
            slashoption.tag = "Bear";
            poundoption.layer = 0;
            swaggeroption.layer = 0;
            slashoption.layer = 0;
            pound.GetComponent<TextMesh>().text = "POUND";
            haze.GetComponent<TextMesh>().text = "HAZE";
            swagger.GetComponent<TextMesh>().text = "SWAGGER";
            slash.GetComponent<TextMesh>().text = "SLASH";
        }
        else {
            haze.GetComponent<TextMesh>().text = "SPLASH";
            pound.GetComponent<TextMesh>().text = "-";
            swagger.GetComponent<TextMesh>().text = "-";
            slash.GetComponent<TextMesh>().text = "-";
        }
    }

    /// <summary>
    /// Short pause after the intro text before the main menu takes input.
    /// </summary>
    IEnumerator Battle() {
        yield return new WaitForSeconds(1.2f);
        MainMenu();
    }

    /// <summary>
    /// Clears every menu and panel and turns off input, leaving the enemy and player status visible
    /// as a blank canvas for a message; every dialogue coroutine and PokeMenu calls it first.
    /// </summary>
    void Text() {
        Items.renderer.enabled = false;
        awakening.renderer.enabled = false;
        flute.renderer.enabled = false;
        cancel.renderer.enabled = false;
        playername.renderer.enabled = true;
        playerlevel.renderer.enabled = true;
        playerhp.renderer.enabled = true;
        playermaxhp.renderer.enabled = true;
        Items.renderer.enabled = false;
        invisall();
        menubottom.renderer.enabled = false;
        menutop.renderer.enabled = false;
        Options.renderer.enabled = false;
        playerhascontrol = false;
        Attacks.renderer.enabled = false;
        haze.renderer.enabled = false;
        pound.renderer.enabled = false;
        swagger.renderer.enabled = false;
        slash.renderer.enabled = false;
        type.renderer.enabled = false;
        attacktype.renderer.enabled = false;
        pp.renderer.enabled = false;
        pokemonmenu.renderer.enabled = false;
        foreach (Transform child in pokemonmenu.transform) {
            child.renderer.enabled = false;
        }
        enemyname.renderer.enabled = true;
        enemylevel.renderer.enabled = true;
    }

    /// <summary>
    /// RUN never escapes: it shows a refusal for 2 seconds and then returns to the main menu.
    /// </summary>
    IEnumerator RunDialogue() {
        Text();
        playerhascontrol = false;
        Wildx.renderer.enabled = true;
        appeared.renderer.enabled = true;
        Wildx.GetComponent<TextMesh>().text = "You have to fight";
        appeared.GetComponent<TextMesh>().text = "the Monster, Gandhi.";
        yield return new WaitForSeconds(2f);
        MainMenu();
    }

    /// <summary>
    /// Sets type and PP text for move slot no. Slot 0 depends on the creature (ICE 30/30 for RUDE
    /// BEAR, NORMAL 40/40 for SHEEP's SPLASH); slots 1 to 3 are fixed; any other value leaves the
    /// text unchanged.
    /// </summary>
    void changeppetc(int no) {
        if (no == 0) {
            if (RudeBear.renderer.enabled) {
                attacktype.GetComponent<TextMesh>().text = "ICE";
                pp.GetComponent<TextMesh>().text = "30/30";
            }
            else {
                attacktype.GetComponent<TextMesh>().text = "NORMAL";
                pp.GetComponent<TextMesh>().text = "40/40";
            }
        }
        else if (no == 1) {
            attacktype.GetComponent<TextMesh>().text = "NORMAL";
            pp.GetComponent<TextMesh>().text = "35/35";
        }
        else if (no == 2) {
            attacktype.GetComponent<TextMesh>().text = "NORMAL";
            pp.GetComponent<TextMesh>().text = "20/20";
        }
        else if (no == 3) {
            attacktype.GetComponent<TextMesh>().text = "NORMAL";
            pp.GetComponent<TextMesh>().text = "15/15";
        }
    }
    /// <summary>
    /// Writes the enemy's turn into the message box: no 1 is its attack line and no 2 its
    /// follow-up, and other values do nothing.
    /// </summary>
    void enemysequence(int no) {
        // Checked in the order SMASHY, RADFISH, then anything else as THE WIZARD, so with no enemy
        // visible the wizard lines are shown.
        if (Smashy.renderer.enabled) {
            if (no == 1) {
                Wildx.GetComponent<TextMesh>().text = "SMASHY used";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "Magnitude.";
            }
            else if (no == 2) {
                Wildx.GetComponent<TextMesh>().text = "Yo yo yo yo yo!";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "Pop pop!";
            }
        }
        else if (Radfish.renderer.enabled) {
            if (no == 1) {
                Wildx.GetComponent<TextMesh>().text = "RADFISH used";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "Stun Spore.";
            }
            else if (no == 2) {
                Wildx.GetComponent<TextMesh>().text = "Gross, you're";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "covered in fluid.";
            }
        }
        else {
            if (no == 1) {
                Wildx.GetComponent<TextMesh>().text = "THE WIZARD used";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "flash.";
            }
            else if (no == 2) {
                Wildx.GetComponent<TextMesh>().text = "You really didn't";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "want to see that.";
            }
        }
    }
    /// <summary>
    /// Name of the visible enemy, checked in a different order from enemysequence, but with at most
    /// one enemy visible the result is the same; with none visible it returns "THE WIZARD".
    /// </summary>
    string enemy() {
        if (Radfish.renderer.enabled) {
            return "RADFISH";
        }
        else if (Smashy.renderer.enabled) {
            return "SMASHY";
        }
        else {
            return "THE WIZARD";
        }
    }

    /// <summary>
    /// Plays out move slot no. Each slot has one winning enemy (slot 0 with RUDE BEAR against
    /// SMASHY, slot 1 against THE WIZARD, slot 2 against RADFISH); any other pairing plays the
    /// enemy's turn instead.
    /// </summary>
    IEnumerator launchattack(int no) {
        Text();
        // Checked before the move number, so a sleeping RUDE BEAR loses its turn whatever move was
        // clicked; the Wizard round needs Awakening or Flute before POUND can land.
        if (sleepingbear && (RudeBear.renderer.enabled)) {
            Wildx.renderer.enabled = true;
            Wildx.GetComponent<TextMesh>().text = "RUDE BEAR is";
            appeared.renderer.enabled = true;
            appeared.GetComponent<TextMesh>().text = "fast asleep!";
            yield return new WaitForSeconds(1.8f);
            enemysequence(1);
            yield return new WaitForSeconds(1.8f);
            enemysequence(2);
            yield return new WaitForSeconds(1.8f);
            // The sleeping branch and SHEEP's splash branch are the only ones here that call
            // MainMenu, so playerhascontrol stays false after the others.
            MainMenu();
        }
        else if (no == 0) {
            if (RudeBear.renderer.enabled) {
                Wildx.renderer.enabled = true;
                appeared.renderer.enabled = false;
                Wildx.GetComponent<TextMesh>().text = "You light up some purp.";
                yield return new WaitForSeconds(1.5f);
                Wildx.GetComponent<TextMesh>().text = "Got this flown in from";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "Hoenn.";
                yield return new WaitForSeconds(1.5f);
                // HAZE wins only against SMASHY; against the other two it falls to the else
                // branch.
                if (Smashy.renderer.enabled) {
                    Wildx.GetComponent<TextMesh>().text = "SMASHY is completely";
                    appeared.renderer.enabled = true;
                    appeared.GetComponent<TextMesh>().text = "stoned!";
                    // Success is recorded right away, before the bar slide; FixedUpdate sets it
                    // again when the bar has left.
                    Manager.GetComponent<Manager>().succeeded = true;
                    yield return new WaitForSeconds(1.2f);
                    Wildx.GetComponent<TextMesh>().text = ".. Not that he wasn't";
                    appeared.renderer.enabled = true;
                    appeared.GetComponent<TextMesh>().text = "already.";
                    barslide = true;
                    yield return new WaitForSeconds(1.2f);
                    Wildx.GetComponent<TextMesh>().text = "SMASHY faints!";
                    // Hiding the sprite is what marks SMASHY as gone for enemy() and
                    // enemysequence.
                    Smashy.renderer.enabled = false;
                    appeared.renderer.enabled = false;
                    appeared.GetComponent<TextMesh>().text = "wasn't already.";
                    yield return new WaitForSeconds(1.5f);
                    Wildx.GetComponent<TextMesh>().text = "RUDE BEAR gained";
                    appeared.renderer.enabled = true;
                    appeared.GetComponent<TextMesh>().text = "bare EXP. Points!";
                    
                }
                else {
                    appeared.renderer.enabled = false;
                    Wildx.GetComponent<TextMesh>().text = "It's super effective!";
                    yield return new WaitForSeconds(1.8f);
                    Wildx.GetComponent<TextMesh>().text = "You're completely";
                    appeared.renderer.enabled = true;
                    appeared.GetComponent<TextMesh>().text = "stoned.";
                    yield return new WaitForSeconds(1.8f);
                    enemysequence(1);
                    yield return new WaitForSeconds(1.8f);
                    enemysequence(2);

                }
            }
            else {
                Wildx.renderer.enabled = true;
                Wildx.GetComponent<TextMesh>().text = "SHEEP splashes around.";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "Somehow.";
                yield return new WaitForSeconds(1.8f);
                enemysequence(1);
                yield return new WaitForSeconds(1.8f);
                enemysequence(2);
                yield return new WaitForSeconds(1.8f);
                MainMenu();
            }
        }
        else if (no == 1) {
            Wildx.renderer.enabled = true;
            Wildx.GetComponent<TextMesh>().text = "You try and pound";
            appeared.renderer.enabled = true;
            appeared.GetComponent<TextMesh>().text = enemy() + ".";
            // Starts the health bar sliding before the wait, so it moves during the 1.8-second
            // message instead of after it.
            if (Wizard.renderer.enabled) { barslide = true; }
            yield return new WaitForSeconds(1.8f);  
            // Checked again after the wait, using the same renderer state, to choose between the
            // win and the miss branch.
            if (Wizard.renderer.enabled) {
                Manager.GetComponent<Manager>().succeeded = true;
                Wizard.renderer.enabled = false;
                Wildx.GetComponent<TextMesh>().text = "You pound him";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "until he faints.";
                yield return new WaitForSeconds(1.8f);
                Wildx.GetComponent<TextMesh>().text = "RUDE BEAR is trying";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "to learn Amnesia.";

            }
            else {
                Wildx.GetComponent<TextMesh>().text = "He doesn't really";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "seem into that.";
                yield return new WaitForSeconds(1.8f);
                appeared.renderer.enabled = false;
                Wildx.GetComponent<TextMesh>().text = "It's not very effective!";
                yield return new WaitForSeconds(1.8f);
                enemysequence(1);
                yield return new WaitForSeconds(1.8f);
                enemysequence(2);
            }
        }
        else if (no == 2) {
            Wildx.renderer.enabled = true;
            Wildx.GetComponent<TextMesh>().text = "You slash " + enemy();
            appeared.renderer.enabled = true;
            appeared.GetComponent<TextMesh>().text = "with your skeng.";
            if (Radfish.renderer.enabled) {
                yield return new WaitForSeconds(1f);
                Wildx.GetComponent<TextMesh>().text = "The hit detection";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "worked! Astoundingly.";
                barslide = true;
                Manager.GetComponent<Manager>().succeeded = true;
                yield return new WaitForSeconds(1.4f);
                appeared.renderer.enabled = false;
                Radfish.renderer.enabled = false;
                Wildx.GetComponent<TextMesh>().text = "RADFISH fainted!";
                // Writes the current game time to the console.
                print(Time.time);
                yield return new WaitForSeconds(1.8f);
                Wildx.GetComponent<TextMesh>().text = "RUDE BEAR gained";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "bare EXP. Points!";
                yield return new WaitForSeconds(1.8f);
                Wildx.GetComponent<TextMesh>().text = "What? RUDE BEAR is";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "evolving!";
            }
            else {
                yield return new WaitForSeconds(1.8f);
                Wildx.GetComponent<TextMesh>().text = "The hit detection";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "messed up.";
                yield return new WaitForSeconds(1.8f);
                Wildx.GetComponent<TextMesh>().text = "You can imagine the";
                appeared.renderer.enabled = true;
                appeared.GetComponent<TextMesh>().text = "posts on LD48 already.";
                yield return new WaitForSeconds(1.8f);
                enemysequence(1);
                yield return new WaitForSeconds(1.8f);
                enemysequence(2);
            }
        }
        else if (no == 3) {
            Wildx.renderer.enabled = true;
            Wildx.GetComponent<TextMesh>().text = "You YOLO so hard, you";
            appeared.GetComponent<TextMesh>().text = "swag out and YOLT.";
            appeared.renderer.enabled = true;
            yield return new WaitForSeconds(2.1f);
            Wildx.GetComponent<TextMesh>().text = ".. Wait a second.";
            appeared.renderer.enabled = false;
            yield return new WaitForSeconds(1.8f);
            Wildx.GetComponent<TextMesh>().text = "That's a Gen II Move.";
            yield return new WaitForSeconds(1.8f);
            Wildx.GetComponent<TextMesh>().text = "You're breaking the";
            appeared.renderer.enabled = true;
            appeared.GetComponent<TextMesh>().text = "immersion!";
            yield return new WaitForSeconds(1.8f);
            enemysequence(1);
            yield return new WaitForSeconds(1.8f);
            enemysequence(2);
            print(Time.time);
        }
        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// Clears sleep before showing anything. The status panel is redrawn only if RUDE BEAR is out;
    /// if SHEEP is out, the bear's switch-menu entry is brought up to date the next time PokeMenu
    /// runs.
    /// </summary>
    IEnumerator Awakening() {
        sleepingbear = false;
        Text();
        Wildx.renderer.enabled = true;
        Wildx.GetComponent<TextMesh>().text = "You snort the";
        appeared.GetComponent<TextMesh>().text = "'Awakening'.";
        appeared.renderer.enabled = true;
        yield return new WaitForSeconds(1.3f);
        if (RudeBear.renderer.enabled) { Pokemonout(0);}
        Wildx.GetComponent<TextMesh>().text = "That hit the spot.";
        appeared.renderer.enabled = false;
        yield return new WaitForSeconds(1.2f);
        MainMenu();
    }

    /// <summary>
    /// Wakes the bear, switches the Manager's audio clip to the flute music and plays it, then
    /// waits 10 seconds without returning to the menu.
    /// </summary>
    IEnumerator Flute() {
        sleepingbear = false;
        Text();
        Manager.GetComponent<AudioSource>().clip = Flutemusic;
        Manager.GetComponent<AudioSource>().Play();
        Wildx.renderer.enabled = true;
        Wildx.GetComponent<TextMesh>().text = "You play the flute.";
        // Redraws the level text so "SLP" becomes ":L 69" when RUDE BEAR is out.
        if (RudeBear.renderer.enabled) { Pokemonout(0); }
        yield return new WaitForSeconds(10f);
    }

    /// <summary>
    /// Switches creature, 0 for RUDE BEAR and anything else for SHEEP. Picking the one already out
    /// only shows a message; a real switch also gives the enemy a turn that always misses. Both
    /// cases end back at the main menu.
    /// </summary>
    IEnumerator Tryswitch(int no) { // 0 for RB, 1 for Sheep
        Text();
        bool success = false;
        if (no == 0) {
            if (RudeBear.renderer.enabled) {
                Wildx.GetComponent<TextMesh>().text = "RUDE BEAR is";
                appeared.GetComponent<TextMesh>().text = "already out.";
            }
            else {
                Wildx.GetComponent<TextMesh>().text = "You sent out";
                appeared.GetComponent<TextMesh>().text = "RUDE BEAR.";
                Pokemonout(0);
                success = true;
            }
        }
        else {
            if (RudeBear.renderer.enabled) {
                Wildx.GetComponent<TextMesh>().text = "You sent out";
                appeared.GetComponent<TextMesh>().text = "SHEEP.";
                Pokemonout(1);
                success = true;
            }
            else {
                Wildx.GetComponent<TextMesh>().text = "SHEEP is";
                appeared.GetComponent<TextMesh>().text = "already out.";
            }
        }
        yield return new WaitForSeconds(0.8f);
        // Only a real switch costs a turn: enemysequence(1) shows the enemy's attack line, then it
        // is replaced by the miss message.
        if (success) {
            enemysequence(1);
            yield return new WaitForSeconds(1f);
            Wildx.GetComponent<TextMesh>().text = ".. But missed!";
            appeared.renderer.enabled = false;
            yield return new WaitForSeconds(0.8f);
        }
        MainMenu();




    }







    /// <summary>
    /// Slides the enemy health bar 0.3 units left per physics step while barslide is set. Starting
    /// from x = 0 it takes 70 steps: after 69 it is at -20.7, still not past -20.88161, and the
    /// 70th step reaches -21.0, which stops the slide and sets succeeded.
    /// </summary>
    void FixedUpdate() {
        if (barslide) {
            Enemyhealth.transform.position -= new Vector3(0.3f, 0.0f, 0.0f);
            if (Enemyhealth.transform.position.x < -20.88161f) {
                barslide = false;
                Manager.GetComponent<Manager>().succeeded = true;  
            }

        }
    }



    // Update is called once per frame
    void Update() {
        

        // Input is read only when a menu has handed control back; during any dialogue, Text has
        // cleared this flag, so clicks are ignored.
        if (playerhascontrol) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Objects on layer 2 are skipped by the default raycast, so only options re-enabled by
            // the current menu can be hit.
            if (Physics.Raycast(ray, out hit)) {
                GameObject recipient = hit.collider.transform.gameObject;
                if (recipient.tag == "Bear") {
                    // Highlights only when the hovered option's highlight is off, so invisall and
                    // changeppetc run once on entering an option and not every frame.
                    if (!(recipient.transform.parent.renderer.enabled)) {
                        invisall();
                        recipient.transform.parent.renderer.enabled = true;
                        // Hovering a move slot also updates the type and PP display for that move.
                        if (recipient == this.hazeoption) {
                            changeppetc(0);
                        }
                        else if (recipient == poundoption) {
                            changeppetc(1);
                        }
                        else if (recipient == slashoption) {
                            changeppetc(2);
                        }
                        else if (recipient == swaggeroption) {
                            changeppetc(3);
                        }
                    }
                }
                // Clicks on objects without the "Bear" tag are ignored; each click opens a panel
                // or starts one dialogue coroutine, and those coroutines call Text at once, which
                // blocks further clicks until they return control.
                if (Input.GetMouseButtonDown(0) && (recipient.tag == "Bear")) {
                    if (recipient == RUN) {
                        StartCoroutine(RunDialogue());
                    }
                    else if (recipient == FIGHT) {
                        FightMenu();
                    }
                    else if (recipient == ITEM) {
                        ItemMenu();
                    }
                    else if (recipient == PKMN) {
                        PokeMenu();
                    }
                    else if (recipient == hazeoption) {
                        StartCoroutine(launchattack(0));
                    }
                    else if (recipient == poundoption) {
                        StartCoroutine(launchattack(1));
                    }
                    else if (recipient == slashoption) {
                        StartCoroutine(launchattack(2));
                    }
                    else if (recipient == swaggeroption) {
                        StartCoroutine(launchattack(3));
                    }
                    else if (recipient == awakeningob) {
                        StartCoroutine(Awakening());
                    }
                    else if (recipient == cancelob) {
                        MainMenu();
                    }
                    else if (recipient == fluteob) {
                        StartCoroutine(Flute());
                    }
                    else if (recipient == Sheepob) {
                        StartCoroutine(Tryswitch(1));
                    }
                    else if (recipient == RBob) {
                        StartCoroutine(Tryswitch(0));
                    }
                }
            }
        }
    }
}
