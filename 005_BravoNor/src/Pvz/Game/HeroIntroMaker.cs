/*
 * Builds the hero introduction animations at game start. Both heroes' intro animations go into one
 * animation group with a configured delay between them. Each hero also gets a life animation that
 * is queued separately, after the group.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Game;

namespace Pvz.Game
{
    public class HeroIntroMaker : MakeIntros
    {
        readonly PlayerEntityFinder EntityFinder;
        readonly GameModel Model;
        readonly EffectAnimationFactory AnimFactory;
        readonly EntityViewMapper ViewMapper;
        readonly EffectAnimationQueue AnimQueue;
        readonly GameConfig GameConfig;

        [Construct]
        public HeroIntroMaker(PlayerEntityFinder entityFinder, GameModel model, EffectAnimationFactory animFactory, EntityViewMapper viewMapper,
            EffectAnimationQueue animQueue, GameConfig gameConfig)
        {
            EntityFinder = entityFinder;
            Model = model;
            AnimFactory = animFactory;
            ViewMapper = viewMapper;
            AnimQueue = animQueue;
            GameConfig = gameConfig;
        }

        /// <summary>
        /// By default the opponent's intro is added first; with LocalPlayerFirst the two ids are
        /// swapped so the local player's intro comes first.
        /// </summary>
        public void MakeIntros(IntroOrder order)
        {
            int opponentId = EntityFinder.GetOpponentId(Model.GetLocalPlayerFaction());
            int localPlayerId = Model.LocalPlayerId;

            if (order == IntroOrder.LocalPlayerFirst)
            {
                localPlayerId = opponentId;
                opponentId = Model.LocalPlayerId;
            }

            // The group is queued before its animations are added, so it sits ahead of the life
            // animations queued by CreateHeroAnimation. The queue order is the group, then the
            // first hero's life animation, then the second hero's.
            EffectAnimationGroup group = CreateAndAddAnimationGroup();

            CreateHeroAnimation(opponentId, group);
            CreateHeroAnimation(localPlayerId, group);
        }

        private EffectAnimationGroup CreateAndAddAnimationGroup()
        {
            var group = AnimFactory.CreateEffectAnimation<EffectAnimationGroup>();
            // HeroIntroDelay sets the gap between the two intros inside the group.
            group.DelayBetweenAnimations = GameConfig.GamePaceConfig.HeroIntroDelay;
            AnimQueue.AddAnimation(group);
            return group;
        }

        void CreateHeroAnimation(int playerId, EffectAnimationGroup group )
        {
            HeroIntroEffectAnimation anim = CreateHeroAnimationForPlayer(playerId);
            group.AddAnimation(anim);

            AddHeartAnimationForPlayer(playerId);
        }

        /// <summary>
        /// Added straight to the animation queue rather than to the group, and pointed at the
        /// player view's life view.
        /// </summary>
        private void AddHeartAnimationForPlayer(int playerId)
        {
            HeroLifeAnimation anim = AnimFactory.CreateEffectAnimation<HeroLifeAnimation>();
            PlayerView playerView = ViewMapper.GetViewObject<PlayerView>(playerId);
            anim.Life = playerView.GetLifeView();
            anim.PlayerId = playerId;
            AnimQueue.AddAnimation(anim);
        }

        HeroIntroEffectAnimation CreateHeroAnimationForPlayer(int playerId)
        {
            HeroIntroEffectAnimation anim = AnimFactory.CreateEffectAnimation<HeroIntroEffectAnimation>();

            PlayerView playerView = ViewMapper.GetViewObject<PlayerView>(playerId);
            anim.PlayerView = playerView;

            return anim;
        }
    }
}
