/*
 * Standalone Unity test harness that loads card and pack data from text assets and creates one
 * button per pack in the catalog. A tap wires a presentation generator and a screen controller by
 * hand, with a fresh empty player inventory, to show that pack's preview. Card face sprites
 * assigned in the inspector are served through a hard-coded resource loader.
 */
using System.Collections.Generic;
using EngineLib;
using BravoNor.Application;
using BravoNor.CardFaceSprites;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.UI;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;
using ValidationAndParsing;

namespace BravoNor.Store
{
    public class PackPreviewTestController : MonoBehaviour
    {
        public PackPreviewScreenView PackPreviewScreen;
        public GameObject PackButtonTemplate;
        public GameObject PackButtonScroller;
        public TextAsset CardsJson;
        public ResourceListAsset HeroList;
        public TextAsset PackList;
        
        private ResourceLoader HardCodedResourceLoader;
        private CardDataProvider CardData;
        private PackDataModel PackDataModel;
        private PackPreviewPresentation PackPreviewPresentation;
        private PackPreviewScreenController PackPreviewScreenController;

        [Header("Data")]
        public List<CardFaceSpriteHolder> CardFaceSprites = new List<CardFaceSpriteHolder>();
        
        public void Awake()
        {
            // Card data is parsed from the JSON text asset; the same provider feeds both the
            // generator and the controller.
            CardData = TestCardDataLoader.GimmeCardData(CardsJson.text);
            HardCodedResourceLoader = BuildHardCodedResourceLoader();
            
            //Pacakaging pack data and sending it to the right place reflecting the actual app
            var packs = new PackDataCollection();
            packs.SetPackData(PackList.text);
            PackDataModel = new PackDataModel();
            PackDataModel.SetPackDataCollection(packs);

            //Pump out some test buttons
            var packIds = packs.GetCatalog().GetAllPackDefinitions();
            foreach (var packIdsKvp in packIds)
            {
                GameObject button = Instantiate(PackButtonTemplate);
                var localizer = button.GetComponentInChildren<TextMeshProUGUI>();
                localizer.text = packIdsKvp.Key;
                var heroesButton = button.GetComponentInChildren<HeroesButton>();
                // Copied into a local, so each button's listener selects its own pack.
                var packId = packIdsKvp.Key;
                heroesButton.TapSignal.AddListener(()=>HandlePackSelected(packId));

                button.transform.SetParent(PackButtonScroller.transform, false);
            }

            // The template is hidden once its clones exist, so it does not show as an extra
            // button.
            PackButtonTemplate.gameObject.SetActive(false);
        }

        private void HandlePackSelected(string packId)
        {
            // Each selection starts from an empty inventory. No hero counts as owned, and
            // eligibility is judged for a player with nothing.
            var playerInventoryHolder = new PlayerInventoryHolderImpl
            {
                ChannelLogger = new NullLogger()
            };
            playerInventoryHolder.SetLocalPlayerInventory(new PlayerInventory());
            
            // Dependencies are assigned directly because nothing is injected here; the
            // ICardDataProvider wraps the same card data.
            var generator = new PackPreviewPresentationGenerator
            {
                CardDataProvider = CardData,
                PackDataModel = PackDataModel,
                ICardDataProvider = new HeroesEditorCardDataProvider{CardDataProvider = CardData},
                PlayerInventoryHolder = playerInventoryHolder
            };

            
            PackPreviewPresentation = generator.GeneratePresentation(new List<string>{packId});
            // AutoGUISoundEventGenerator is left unset, so hero icons get no sound handlers.
            PackPreviewScreenController = new PackPreviewScreenController
            {
                CardCounts = new CardScreenCardCountHolder(),
                CardDataProvider = CardData,
                GameObjectInstantiator = new SimpleUnityGameObjectInstantiator(),
                ResourceLoader = HardCodedResourceLoader,
                LocalizationMapper = new LocalizationMapper(),
                ShowCardInspectionOverlaySignal = new CardInspection.ShowCardInspectionOverlaySignal()
            };
            
            //Set up the screen
            PackPreviewScreenController.Setup(PackPreviewScreen, PackPreviewPresentation);
            // Nothing needs to happen after loading, so an empty callback is passed.
            PackPreviewScreenController.LoadResources(()=>{});
            // Hides the pack list once a preview is shown; nothing here shows it again.
            PackButtonScroller.SetActive(false);
        }

        private ResourceLoader BuildHardCodedResourceLoader()
        {
            var resourceLoader = new HardCodedResourceLoader(this);
            foreach (var cardFaceSpriteHolder in CardFaceSprites)
            {
                // Registers each sprite holder under a fixed asset folder prefix plus the holder's
                // name, so lookups for that path return the assigned holder.
                var path = string.Format("Assets/Ship/Cards/CardFaceHolders/" + 
                                         cardFaceSpriteHolder.name);
                                         resourceLoader.AddResource(path, cardFaceSpriteHolder);
            }

            return resourceLoader;
        }
    }
}
