/*
 * xUnit tests that check HIT's hooks and settings through the stubs. The static constructor writes
 * a config file holding one edited value and then calls Awake once, so every test shares one
 * hooked setup. The helpers either build a body with three stacks of an item and recalculate it,
 * or detonate a CountDown after clearing the static BlastAttack.fired list. A test that changes a
 * shared setting restores it before returning.
 */
using System.IO;
using EntityStates;
using EntityStates.QuestVolatileBattery;
using RoR2;
using Xunit;

namespace HIT.Tests
{
    public class PluginTests
    {
        static PluginTests()
        {
            Directory.CreateDirectory("BepInEx/config");
            // Writing the file before Awake lets a test check that an existing value is kept while
            // missing keys are added with their defaults.
            File.WriteAllText("BepInEx/config/VELREZO.VELREZOItemTweaks.cfg", "[1. Item Changes]\nAlien Head Flat Cooldown Reduction = 2\n");
            new HIT().Awake();
        }

        private static SkillLocator Skills(ItemDef itemDef)
        {
            CharacterBody body = new CharacterBody();
            body.inventory.GiveItem(itemDef, 3);
            body.RecalculateStats();
            return body.skillLocator;
        }

        private static CountDown Detonate(CharacterBody carrier, HealthComponent healthComponent)
        {
            CountDown countDown = new CountDown { outer = new EntityStateMachine(), networkedBodyAttachment = new NetworkedBodyAttachment { attachedBody = carrier }, attachedHealthComponent = healthComponent };
            // The fired list is static and only grows, so without this clear, blasts from earlier
            // detonations would break Assert.Single and Assert.Empty.
            BlastAttack.fired.Clear();
            countDown.Detonate();
            return countDown;
        }

        [Fact]
        public void SettingsAreWrittenWithDefaultsAndEditedValuesKept()
        {
            string config = File.ReadAllText("BepInEx/config/VELREZO.VELREZOItemTweaks.cfg");
            Assert.Contains("# Enable Fuel Array changes, Vanilla is false\nFuel Array Changes = true", config);
            Assert.Contains("Alien Head Flat Cooldown Reduction = 2", config);
        }

        [Fact]
        public void BackupMagazinesScaleSecondaryCooldownUnlessTurnedOff()
        {
            // Three stacks give 0.85, which is a 5% cut per stack (1 − 3 × 0.05); precision 5
            // absorbs float rounding.
            Assert.Equal(0.85f, Skills(RoR2Content.Items.SecondarySkillMagazine).secondary.cooldownScale, 5);
            HIT.EnableBMChanges.Value = false;
            Assert.Equal(1f, Skills(RoR2Content.Items.SecondarySkillMagazine).secondary.cooldownScale);
            // The setting is restored so that later tests see the default.
            HIT.EnableBMChanges.Value = true;
        }

        [Fact]
        public void AlienHeadsReduceEverySkillsCooldown()
        {
            SkillLocator skills = Skills(RoR2Content.Items.AlienHead);
            // With the edited value of 2 per stack, three Alien Heads give 3 × 2 = 6 on all four
            // skills.
            Assert.All(new[] { skills.primary, skills.secondary, skills.utility, skills.special }, skill => Assert.Equal(6f, skill.flatCooldownReduction));
            // A body with no inventory must not throw, and a missing secondary skill must not stop
            // the other skills from being updated.
            new CharacterBody { inventory = null }.RecalculateStats();
            CharacterBody body = new CharacterBody { skillLocator = { secondary = null } };
            body.inventory.GiveItem(RoR2Content.Items.AlienHead, 1);
            body.inventory.GiveItem(RoR2Content.Items.SecondarySkillMagazine, 1);
            body.RecalculateStats();
            Assert.Equal(2f, body.skillLocator.primary.flatCooldownReduction);
        }

        [Fact]
        public void FuelArrayBlastsForItsCarrierAndIsUsedUp()
        {
            CharacterBody carrier = new CharacterBody { teamComponent = { teamIndex = TeamIndex.Monster } };
            carrier.inventory.SetEquipmentIndex(0);
            CountDown countDown = Detonate(carrier, new HealthComponent { fullCombinedHealth = 250f });
            BlastAttack blast = Assert.Single(BlastAttack.fired);
            // The damage of 750 is three times the carrier's 250 full combined health, and the
            // blast takes the carrier's team.
            Assert.Equal((750f, 3f, CountDown.explosionRadius, TeamIndex.Monster), (blast.baseDamage, blast.procCoefficient, blast.radius, blast.teamIndex));
            Assert.Equal(EquipmentIndex.None, carrier.inventory.currentEquipmentIndex);
            Assert.IsType<Idle>(countDown.outer.state);
        }

        [Fact]
        public void FuelArrayWithoutBodyDoesNothingAndWithoutHealthDealsNothing()
        {
            // Without an attached body, nothing fires and no state is set; without a health
            // component, a blast still fires with zero damage.
            Assert.Null(Detonate(null, new HealthComponent()).outer.state);
            Assert.Empty(BlastAttack.fired);
            Detonate(new CharacterBody(), null);
            Assert.Equal(0f, Assert.Single(BlastAttack.fired).baseDamage);
        }

        [Fact]
        public void LeechingSeedIsWhiteWithItsIcon()
        {
            Assert.Equal((ItemTier.Tier1, "Assets/Import/cumseed/cumseed.png"), (RoR2Content.Items.Seed.tier, RoR2Content.Items.Seed.pickupIconSprite.name));
        }

        [Fact]
        public void ItemTextsShowTheSettings()
        {
            Assert.StartsWith("Add an extra charge", Language.GetString("ITEM_SECONDARYSKILLMAGAZINE_PICKUP"));
            Assert.Contains("<style=cIsUtility>5%</style> <style=cStack>(+5% per stack)", Language.GetString("ITEM_SECONDARYSKILLMAGAZINE_DESC"));
            Assert.Contains("<style=cIsUtility>2</style> <style=cStack>(+2 per stack)", Language.GetString("ITEM_ALIENHEAD_DESC"));
        }
    }
}
