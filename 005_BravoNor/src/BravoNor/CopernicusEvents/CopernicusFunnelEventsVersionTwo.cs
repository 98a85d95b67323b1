/*
 * Marks steps of the first-run funnel, from game start through splash screens, age gate, username,
 * tutorial comics and levels, to menus, pack opening and hero and feature unlocks. Values rise
 * strictly in declared order, so comparing two values numerically tells which one comes later in
 * the list.
 */
namespace BravoNor.CopernicusEvents
{
    public enum CopernicusFunnelEventsVersionTwo
	{
        /// <summary>
        /// Zero, so this is the value of any unset field of this type.
        /// </summary>
        NoEventsCompleted = 0,

        GameStarts = 10,

        EaSplash = 75,
        HeroesSplash = 100,

        PhatBeetsLoading = 150,

        AgeGatePop = 200,
        AgeGateClose = 300,

        UsernamePrompt = 325,
        UsernameInput = 350,

        FirstComicStart = 400,
        FirstComicClose = 500,

        PlaceFirstPeashooterHitPlay = 600,
        PlaceSecondTurnHitPlay = 700,

        SecondComicStart = 800,
        SecondComicClose = 900,

        PrecisionBlast = 950,

        Fertilizer = 1200,

        Growshroom = 1300,

        PlantsWin = 1350,

        StartSecondLevel = 1400,

        ZombieTricks = 1500,

        TurnExplanation = 1600,

        HighGroundExplanation = 1700,

        AquaticExplanation = 1800,

        StartThirdLevel = 1900,

        Superblock = 2000,

        SuperblockExplanation = 2100,

        Teamup = 2200,

        ThirdComicStart = 2225,
        ThirdComicClose = 2250,

        LandingScreenAppears = 2300,

        EnterMissions = 2400,

        EnterPlantHq = 2500,

        /// <summary>
        /// The three pack openings are separate steps, 50 apart.
        /// </summary>
        OpenPacks1 = 2600,
        OpenPacks2 = 2650,
        OpenPacks3 = 2700,

        HeroSelection = 2800,

        StartFirstNode = 2850,

        PlantHeroOneUnlock = 3150,

        PlantHeroTwoUnlock = 3200,

        TeamEditorUnlock = 3300,

        ZombieHqUnlock = 3400,

        MulliganUnlock = 3500,

        ZombieHeroTwoUnlock = 3600,

        PlantHeroThreeUnlock = 3700,

        ZombieHeroThreeUnlock = 3800
    }
}
