/*
 * Skill definition that adjusts bean levels and hooks into milling and brew sequences. Disposing
 * the IDisposable returned for a sequence removes that hook.
 */
using System;
using Fensalix;

namespace Fensalix.Coffee.Model.Skill
{
    public interface ICoffeeSkillMaster
    {
        void ModifyBeanLevel(int beanIndex, IModifiableInteger levelModifier);
        IDisposable CreateMillingSequenceInstance(IMillingNotifierForSkillModification modifierNotifier);
        IDisposable CreateBrewSequenceInstance(IBrewNotifierForSkillModification modifierNotifier);
    }
}
