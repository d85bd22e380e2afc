// Stand-in for MMHOOK's On. hooks: the last added runs outermost.
namespace On.RoR2
{
    public static class CharacterBody
    {
        public delegate void orig_RecalculateStats(global::RoR2.CharacterBody self);
        public delegate void hook_RecalculateStats(orig_RecalculateStats orig, global::RoR2.CharacterBody self);
        /// <summary>
        /// With no hook added, the original does nothing here, whereas the game runs its own
        /// method.
        /// </summary>
        internal static orig_RecalculateStats Run = self => { };

        public static event hook_RecalculateStats RecalculateStats
        {
            add
            {
                orig_RecalculateStats orig = Run;
                Run = self => value(orig, self);
            }
            remove { }
        }
    }
}

namespace On.EntityStates.QuestVolatileBattery
{
    public static class CountDown
    {
        public delegate void orig_Detonate(global::EntityStates.QuestVolatileBattery.CountDown self);
        public delegate void hook_Detonate(orig_Detonate orig, global::EntityStates.QuestVolatileBattery.CountDown self);
        internal static orig_Detonate Run = self => { };

        public static event hook_Detonate Detonate
        {
            add
            {
                orig_Detonate orig = Run;
                Run = self => value(orig, self);
            }
            remove { }
        }
    }
}
