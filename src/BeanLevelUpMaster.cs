/*
 * A skill that shifts the level of a single bean by a fixed offset and adds nothing to the milling
 * or brew sequences. Both sequence methods hand back UniRx's empty disposable.
 */
using System;
using Fensalix.Coffee.Model.Skill;
using UniRx;

namespace Fensalix.Coffee.Model
{
    internal sealed class BeanLevelUpMaster : ICoffeeSkillMaster
    {
        private readonly int m_BeanIndex;
        private readonly int m_LevelOffset;

        public BeanLevelUpMaster(int beanIndex, int levelOffset)
        {
            m_BeanIndex = beanIndex;
            m_LevelOffset = levelOffset;
        }

        public void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier)
        {
            // Requests for any other bean index leave the modifier untouched, and a negative
            // offset lowers the level.
            if (beanIndex == m_BeanIndex)
            {
                levelModifier.Value += m_LevelOffset;
            }
        }

        public IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier)
        {
            return UniRx.Disposable.Empty;
        }

        public IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier)
        {
            return UniRx.Disposable.Empty;
        }
    }
}
