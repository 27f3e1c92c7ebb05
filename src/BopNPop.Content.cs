/*
 * Loads every song, texture and sound effect the game uses through the content manager when
 * graphics content is set up, and stores each one in its own field. It then registers most of the
 * textures in the shared Images collection under string keys. Tile keys are built from a colour
 * number with an optional suffix, while other keys are plain names. The same collection is handed
 * to the four player boards, the pause and title menus and the background, so they look up
 * textures by key rather than through these fields. Last, it fills PlayerCharacters, which maps
 * character indexes 0 to 4 to names that are also portrait keys in Images.
 */
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Audio;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.GamerServices;

using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.Media;



namespace BopNPopWin
{
    public partial class BopNPop : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// XNA calls this override once during base Initialize, before the first Update or Draw.
        /// player1Board to player4Board, PauseMenu, TitleMenu, background, Images and
        /// PlayerCharacters are dereferenced further down, so they must already exist when it runs
        /// or the call throws a NullReferenceException.
        /// </summary>
        protected override void LoadContent()
        {

            // Create a new SpriteBatch, which can be used to draw textures.

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Load the music
            themeSong = Content.Load<Song>("bnpmusic");


            // All the sprites are loaded individually and moved to collections
            imgBNPLogo = Content.Load<Texture2D>("BNPLogo");

            // The white and black dot textures are registered later as WhiteDot and BlackDot, so
            // other components can reach them through Images.
            imgWhiteDot = Content.Load<Texture2D>("whitedot");

            // The four attack icons are only stored in these fields; none of them gets a key in
            // Images.
            imgAttackReverse = Content.Load<Texture2D>("attack_reverse");
            imgAttackFreeze = Content.Load<Texture2D>("attack_freeze");
            imgAttackAddLines = Content.Load<Texture2D>("attack_addlines");
            imgAttackRemoveLines = Content.Load<Texture2D>("attack_removelines");

            // Each background texture gets a BG_ key further down whose suffix matches its field,
            // so BG_Grassland03 resolves to the grassland03 asset.
            imgBG_Cloudscape00 = Content.Load<Texture2D>("cloudscape00");
            imgBG_Cloudscape01 = Content.Load<Texture2D>("cloudscape01");
            imgBG_Cloudscape02 = Content.Load<Texture2D>("cloudscape02");
            imgBG_Cloudscape03 = Content.Load<Texture2D>("cloudscape03");
            imgBG_Cloudscape04 = Content.Load<Texture2D>("cloudscape04");
            imgBG_Cloudscape05 = Content.Load<Texture2D>("cloudscape05");
            imgBG_Grassland00 = Content.Load<Texture2D>("grassland00");
            imgBG_Grassland01 = Content.Load<Texture2D>("grassland01");
            imgBG_Grassland02 = Content.Load<Texture2D>("grassland02");
            imgBG_Grassland03 = Content.Load<Texture2D>("grassland03");
            imgBG_Grassland04 = Content.Load<Texture2D>("grassland04");
            imgBG_Grassland05 = Content.Load<Texture2D>("grassland05");
            imgBG_PurpleCity00 = Content.Load<Texture2D>("purplecity00");
            imgBG_PurpleCity01 = Content.Load<Texture2D>("purplecity01");
            imgBG_PurpleCity02 = Content.Load<Texture2D>("purplecity02");
            imgBG_FutureCity00 = Content.Load<Texture2D>("futurecity00");
            imgBG_FutureCity01 = Content.Load<Texture2D>("futurecity01");
            imgBG_FutureCity02 = Content.Load<Texture2D>("futurecity02");
            imgBG_FutureCity03 = Content.Load<Texture2D>("futurecity03");
            imgBG_FutureCity04 = Content.Load<Texture2D>("futurecity04");
            imgBG_FutureCity05 = Content.Load<Texture2D>("futurecity05");
            // The asset name carries an extra "a", but the field and the BG_FutureCity06 key keep
            // the plain numbering, so callers never see the asset name.
            imgBG_FutureCity06 = Content.Load<Texture2D>("futurecity06a");
            imgBG_FutureCity07 = Content.Load<Texture2D>("futurecity07");
            imgBG_FutureCity08 = Content.Load<Texture2D>("futurecity08");
            imgBG_FutureCity09 = Content.Load<Texture2D>("futurecity09");
            imgBG_FutureCity10 = Content.Load<Texture2D>("futurecity10");
            imgBG_FutureCity11 = Content.Load<Texture2D>("futurecity11");

            // These orb textures stay in their own fields. The numeric tile keys 1 to 5 below
            // point at the plain colour textures loaded from "blue", "green" and the others, not
            // at these.
            imgBlueOrb = Content.Load<Texture2D>("blueball_48");
            imgRedOrb = Content.Load<Texture2D>("redball_48");
            imgYellowOrb = Content.Load<Texture2D>("yellowball_48");
            imgGreenOrb = Content.Load<Texture2D>("greenball_48");
            imgPurpleOrb = Content.Load<Texture2D>("purpleball_48");

            // The activator textures back two key families in Images: 11 to 15, and the 99_0 to
            // 99_4 set, which lists the colours in a different order.
            imgBlueActivator = Content.Load<Texture2D>("blueact");
            imgRedActivator = Content.Load<Texture2D>("redact");
            imgYellowActivator = Content.Load<Texture2D>("yellowact");
            imgGreenActivator = Content.Load<Texture2D>("greenact");
            imgPurpleActivator = Content.Load<Texture2D>("purpleact");

            // The portrait keys registered below are the same strings that PlayerCharacters
            // stores, so a character index can be turned into a name and then into this texture.
            imgChaz = Content.Load<Texture2D>("char_chaz");
            imgPyro = Content.Load<Texture2D>("char_pyro");
            imgPetey = Content.Load<Texture2D>("char_petey");
            imgZeffer = Content.Load<Texture2D>("char_zeffer");
            imgLena = Content.Load<Texture2D>("char_lena");

            imgAttackMeter = Content.Load<Texture2D>("attackmeter");
            imgAttackMeterSmall = Content.Load<Texture2D>("attackmetersmall");
            imgAttackMeterGlow = Content.Load<Texture2D>("attackmeterglow");

            imgBoard = Content.Load<Texture2D>("board");
            imgBoardBattle = Content.Load<Texture2D>("boardbattle");
            imgBoardSmall = Content.Load<Texture2D>("boardsmall");

            imgScoreBoard = Content.Load<Texture2D>("scoreboard");

            imgEnemyBar = Content.Load<Texture2D>("enemybar");
            imgEnemyBar_Segment = Content.Load<Texture2D>("enemybar_segment");

            imgYouWin = Content.Load<Texture2D>("youwin");
            imgYouLose = Content.Load<Texture2D>("youlose");

            imgBlackDot = Content.Load<Texture2D>("blackdot");
            imgMenu = Content.Load<Texture2D>("menu");

            imgTitleScreen = Content.Load<Texture2D>("titlescreen");

            imgButtonA = Content.Load<Texture2D>("button_a");
            imgButtonB = Content.Load<Texture2D>("button_b");
            imgButtonX = Content.Load<Texture2D>("button_x");
            imgButtonY = Content.Load<Texture2D>("button_y");

            imgReady = Content.Load<Texture2D>("ready");
            imgGo = Content.Load<Texture2D>("go");

            imgAlderioLogo = Content.Load<Texture2D>("trufunlogo");
            imgAlderioLogoSmall = Content.Load<Texture2D>("trufunlogosmall");

            imgBlueChecker = Content.Load<Texture2D>("bluecheckered");
            imgRedChecker = Content.Load<Texture2D>("redcheckered");

            // The selectX_on textures only live in these fields. The Select* keys in Images are
            // bound to the left-facing textures loaded further down.
            imgSelectChaz = Content.Load<Texture2D>("selectchaz_on");
            imgSelectPyro = Content.Load<Texture2D>("selectpyro_on");
            imgSelectLena = Content.Load<Texture2D>("selectlena_on");
            imgSelectPetey = Content.Load<Texture2D>("selectpetey_on");
            imgSelectZeffer = Content.Load<Texture2D>("selectzeffer_on");

            imgNameChaz = Content.Load<Texture2D>("name_chaz");
            imgNameLena = Content.Load<Texture2D>("name_lena");
            imgNamePetey = Content.Load<Texture2D>("name_petey");
            imgNamePyro = Content.Load<Texture2D>("name_pyro");
            imgNameZeffer = Content.Load<Texture2D>("name_zeffer");

            imgCharChaz = Content.Load<Texture2D>("chaz_left");
            imgCharLena = Content.Load<Texture2D>("lena_left");
            imgCharPetey = Content.Load<Texture2D>("petey_left");
            imgCharPyro = Content.Load<Texture2D>("pyro_left");
            imgCharZeffer = Content.Load<Texture2D>("zeffer_left");

            imgCharChazR = Content.Load<Texture2D>("chaz_right");
            imgCharLenaR = Content.Load<Texture2D>("lena_right");
            imgCharPeteyR = Content.Load<Texture2D>("petey_right");
            imgCharPyroR = Content.Load<Texture2D>("pyro_right");
            imgCharZefferR = Content.Load<Texture2D>("zeffer_right");

            // Each player slot and the CPU slot has an on/off pair. The matching *_current fields
            // pick one texture from each pair further down.
            imgP1_off = Content.Load<Texture2D>("selectp1_off");
            imgP1_on = Content.Load<Texture2D>("selectp1_on");

            imgP2_off = Content.Load<Texture2D>("selectp2_off");
            imgP2_on = Content.Load<Texture2D>("selectp2_on");

            imgP3_off = Content.Load<Texture2D>("selectp3_off");
            imgP3_on = Content.Load<Texture2D>("selectp3_on");

            imgP4_off = Content.Load<Texture2D>("selectp4_off");
            imgP4_on = Content.Load<Texture2D>("selectp4_on");

            imgCPU_off = Content.Load<Texture2D>("selectcpu_off");
            imgCPU_on = Content.Load<Texture2D>("selectcpu_on");

            // These five plain textures are the only images behind the numeric keys 1 to 5 and all
            // of their _0 to _4 variants.
            imgBlue_0 = Content.Load<Texture2D>("blue");
            imgGreen_0 = Content.Load<Texture2D>("green");
            imgRed_0 = Content.Load<Texture2D>("red");
            imgYellow_0 = Content.Load<Texture2D>("yellow");
            imgPurple_0 = Content.Load<Texture2D>("purple");

            imgTutorialWindow = Content.Load<Texture2D>("Tutorial_Window");

            imgGlowBall = Content.Load<Texture2D>("glowball");
            imgGlowActivator = Content.Load<Texture2D>("glowactivator");
            imgGlowEnemyBar = Content.Load<Texture2D>("glowenemybar");

            imgNotAvailable = Content.Load<Texture2D>("notavailable");

            imgDidYouHaveFun = Content.Load<Texture2D>("didyouhavefun");

            // The current selector textures start out as the "on" variants. These assignments must
            // stay after the loads above, because before them the on fields are still null.
            imgP1_current = this.imgP1_on;
            imgP2_current = this.imgP2_on;
            imgP3_current = this.imgP3_on;
            imgP4_current = this.imgP4_on;
            imgCPU_current = this.imgCPU_on;

            // Sound effects
            joinSound = Content.Load<SoundEffect>("join");
            // Sound effects are only kept in fields and are not added to Images. Each one is
            // loaded once here and can be played as many times as needed.
            alderioSound = Content.Load<SoundEffect>("ALDERIO");
            yesSound = Content.Load<SoundEffect>("YES");
            noSound = Content.Load<SoundEffect>("NO");
            giggleSound = Content.Load<SoundEffect>("GIGGLE");
            item1Sound = Content.Load<SoundEffect>("ITEM1");
            item2Sound = Content.Load<SoundEffect>("ITEM2");
            item3Sound = Content.Load<SoundEffect>("ITEM3");
            item4Sound = Content.Load<SoundEffect>("ITEM4");
            item5Sound = Content.Load<SoundEffect>("ITEM5");
            popSound = Content.Load<SoundEffect>("POP");


            // Tile keys are a colour number alone or followed by _0 to _4. In this method every
            // suffix maps to the same texture as the bare number, so "1", "1_0" and "1_4" all give
            // the blue texture. Each key string appears only once in this method.
            Images.Add("1", imgBlue_0);
            Images.Add("1_0", imgBlue_0);
            Images.Add("1_1", imgBlue_0);
            Images.Add("1_2", imgBlue_0);
            Images.Add("1_3", imgBlue_0);
            Images.Add("1_4", imgBlue_0);

            // The colour numbers are 1 blue, 2 green, 3 red, 4 yellow and 5 purple, and the
            // activator block below keeps the same order.
            Images.Add("2", imgGreen_0);
            Images.Add("2_0", imgGreen_0);
            Images.Add("2_1", imgGreen_0);
            Images.Add("2_2", imgGreen_0);
            Images.Add("2_3", imgGreen_0);
            Images.Add("2_4", imgGreen_0);

            Images.Add("3", imgRed_0);
            Images.Add("3_0", imgRed_0);
            Images.Add("3_1", imgRed_0);
            Images.Add("3_2", imgRed_0);
            Images.Add("3_3", imgRed_0);
            Images.Add("3_4", imgRed_0);

            Images.Add("4", imgYellow_0);
            Images.Add("4_0", imgYellow_0);
            Images.Add("4_1", imgYellow_0);
            Images.Add("4_2", imgYellow_0);
            Images.Add("4_3", imgYellow_0);
            Images.Add("4_4", imgYellow_0);

            Images.Add("5", imgPurple_0);
            Images.Add("5_0", imgPurple_0);
            Images.Add("5_1", imgPurple_0);
            Images.Add("5_2", imgPurple_0);
            Images.Add("5_3", imgPurple_0);
            Images.Add("5_4", imgPurple_0);

            // The activator key is the colour number plus 10. Red is 3, so its activator is 13,
            // and "13_2" gives the red activator just as "3_2" gives the red tile.
            Images.Add("11", imgBlueActivator);
            Images.Add("11_0", imgBlueActivator);
            Images.Add("11_1", imgBlueActivator);
            Images.Add("11_2", imgBlueActivator);
            Images.Add("11_3", imgBlueActivator);
            Images.Add("11_4", imgBlueActivator);

            Images.Add("12", imgGreenActivator);
            Images.Add("12_0", imgGreenActivator);
            Images.Add("12_1", imgGreenActivator);
            Images.Add("12_2", imgGreenActivator);
            Images.Add("12_3", imgGreenActivator);
            Images.Add("12_4", imgGreenActivator);

            Images.Add("13", imgRedActivator);
            Images.Add("13_0", imgRedActivator);
            Images.Add("13_1", imgRedActivator);
            Images.Add("13_2", imgRedActivator);
            Images.Add("13_3", imgRedActivator);
            Images.Add("13_4", imgRedActivator);

            Images.Add("14", imgYellowActivator);
            Images.Add("14_0", imgYellowActivator);
            Images.Add("14_1", imgYellowActivator);
            Images.Add("14_2", imgYellowActivator);
            Images.Add("14_3", imgYellowActivator);
            Images.Add("14_4", imgYellowActivator);

            Images.Add("15", imgPurpleActivator);
            Images.Add("15_0", imgPurpleActivator);
            Images.Add("15_1", imgPurpleActivator);
            Images.Add("15_2", imgPurpleActivator);
            Images.Add("15_3", imgPurpleActivator);
            Images.Add("15_4", imgPurpleActivator);

            // The 99 keys use their own order, which is not the 1 to 5 colour numbering: 99_0
            // purple, 99_1 blue, 99_2 yellow, 99_3 red and 99_4 green. Each suffix is a distinct
            // colour here, unlike the repeated suffixes above.
            Images.Add("99_0", imgPurpleActivator);
            Images.Add("99_1", imgBlueActivator);
            Images.Add("99_2", imgYellowActivator);
            Images.Add("99_3", imgRedActivator);
            Images.Add("99_4", imgGreenActivator);

            // Bare character names map to the char_ portraits. These strings must match the
            // PlayerCharacters values set at the end of this method.
            Images.Add("Chaz", imgChaz);
            Images.Add("Pyro", imgPyro);
            Images.Add("Petey", imgPetey);
            Images.Add("Zeffer", imgZeffer);
            Images.Add("Lena", imgLena);

            Images.Add("AttackMeter", imgAttackMeter);
            Images.Add("AttackMeterSmall", imgAttackMeterSmall);
            Images.Add("AttackMeterGlow", imgAttackMeterGlow);
            Images.Add("Board", imgBoard);
            Images.Add("BoardBattle", imgBoardBattle);
            Images.Add("BoardSmall", imgBoardSmall);
            Images.Add("ScoreBoard", imgScoreBoard);
            Images.Add("EnemyBar", imgEnemyBar);
            Images.Add("EnemyBar_Segment", imgEnemyBar_Segment);
            Images.Add("YouWin", imgYouWin);
            Images.Add("YouLose", imgYouLose);
            Images.Add("BlackDot", imgBlackDot);
            Images.Add("Menu", imgMenu);
            Images.Add("ButtonA", imgButtonA);
            Images.Add("ButtonB", imgButtonB);
            Images.Add("ButtonX", imgButtonX);
            Images.Add("ButtonY", imgButtonY);
            Images.Add("Ready", imgReady);
            Images.Add("Go", imgGo);
            // The Select and SelectR keys resolve to the *_left and *_right character textures, so
            // the R suffix picks the right-facing image of the same character.
            Images.Add("SelectChaz", imgCharChaz);
            Images.Add("SelectPyro", imgCharPyro);
            Images.Add("SelectLena", imgCharLena);
            Images.Add("SelectPetey", imgCharPetey);
            Images.Add("SelectZeffer", imgCharZeffer);
            Images.Add("SelectChazR", imgCharChazR);
            Images.Add("SelectPyroR", imgCharPyroR);
            Images.Add("SelectLenaR", imgCharLenaR);
            Images.Add("SelectPeteyR", imgCharPeteyR);
            Images.Add("SelectZefferR", imgCharZefferR);
            // Name keys follow the same Name plus character-name pattern, so a name string from
            // PlayerCharacters can be prefixed to find its name plate.
            Images.Add("NameChaz", imgNameChaz);
            Images.Add("NamePyro", imgNamePyro);
            Images.Add("NameLena", imgNameLena);
            Images.Add("NamePetey", imgNamePetey);
            Images.Add("NameZeffer", imgNameZeffer);
            Images.Add("NotAvailable", imgNotAvailable);
            Images.Add("WhiteDot", imgWhiteDot);

            // Background keys are the BG_ prefix plus the field suffix. Any component holding
            // Images can pick a scene by building this string.
            Images.Add("BG_Cloudscape00", imgBG_Cloudscape00);
            Images.Add("BG_Cloudscape01", imgBG_Cloudscape01);
            Images.Add("BG_Cloudscape02", imgBG_Cloudscape02);
            Images.Add("BG_Cloudscape03", imgBG_Cloudscape03);
            Images.Add("BG_Cloudscape04", imgBG_Cloudscape04);
            Images.Add("BG_Cloudscape05", imgBG_Cloudscape05);
            Images.Add("BG_Grassland00", imgBG_Grassland00);
            Images.Add("BG_Grassland01", imgBG_Grassland01);
            Images.Add("BG_Grassland02", imgBG_Grassland02);
            Images.Add("BG_Grassland03", imgBG_Grassland03);
            Images.Add("BG_Grassland04", imgBG_Grassland04);
            Images.Add("BG_Grassland05", imgBG_Grassland05);
            Images.Add("BG_PurpleCity00", imgBG_PurpleCity00);
            Images.Add("BG_PurpleCity01", imgBG_PurpleCity01);
            Images.Add("BG_PurpleCity02", imgBG_PurpleCity02);
            Images.Add("BG_FutureCity00", imgBG_FutureCity00);
            Images.Add("BG_FutureCity01", imgBG_FutureCity01);
            Images.Add("BG_FutureCity02", imgBG_FutureCity02);
            Images.Add("BG_FutureCity03", imgBG_FutureCity03);
            Images.Add("BG_FutureCity04", imgBG_FutureCity04);
            Images.Add("BG_FutureCity05", imgBG_FutureCity05);
            Images.Add("BG_FutureCity06", imgBG_FutureCity06);
            Images.Add("BG_FutureCity07", imgBG_FutureCity07);
            Images.Add("BG_FutureCity08", imgBG_FutureCity08);
            Images.Add("BG_FutureCity09", imgBG_FutureCity09);
            Images.Add("BG_FutureCity10", imgBG_FutureCity10);
            Images.Add("BG_FutureCity11", imgBG_FutureCity11);

            // All four boards, both menus and the background are given the same Images object, so
            // every component sees the full key set registered above. Assigning it before the Add
            // calls would also work, because the object is shared, but keeping the assignments
            // last makes the order explicit.
            player1Board.Images = Images;
            player2Board.Images = Images;
            player3Board.Images = Images;
            player4Board.Images = Images;
            PauseMenu.Images = Images;
            // The pause menu gets the menu texture directly as its background, even though the
            // same texture can also be looked up under the Menu key.
            PauseMenu.BackgroundImage = imgMenu;
            TitleMenu.Images = Images;
            background.Images = Images;


            // Indexes follow the order Chaz, Pyro, Lena, Petey, Zeffer, which differs from the
            // order the portraits were loaded in. Index 2 is Lena, so Images["Lena"] gives that
            // character's portrait and Images["NameLena"] its name plate.
            PlayerCharacters.Add(0, "Chaz");
            PlayerCharacters.Add(1, "Pyro");
            PlayerCharacters.Add(2, "Lena");
            PlayerCharacters.Add(3, "Petey");
            PlayerCharacters.Add(4, "Zeffer");
        }

        /// <summary>
        /// The body is empty, so nothing loaded in LoadContent is released here; those assets stay
        /// in the fields and in Images.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
