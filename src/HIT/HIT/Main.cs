/*
 * Patches game behaviour as a BepInEx plugin. Awake binds every config entry first, because the
 * hooks and AddTokens read their values. It then hooks the volatile battery detonation (when
 * enabled) to fire a blast scaled from the carrier's full combined health. It also hooks stat
 * recalculation to stack extra cooldown reductions per item count. It registers description tokens
 * built from the configured numbers and can retier the Seed item with an icon from an embedded
 * asset bundle.
 */
using System;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using BepInEx;
using UnityEngine;
using R2API;
using R2API.Utils;
using RoR2;
using EntityStates;
using BepInEx.Configuration;
using EntityStates.QuestVolatileBattery;


#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0649 // Field is never assigned to
[assembly: SecurityPermission(SecurityAction.RequestMinimum, SkipVerification = true)]

namespace HIT
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [R2APISubmoduleDependency(new string[]
    {
        "LanguageAPI"
    })]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class HIT : BaseUnityPlugin
    {


        // Passed to BepInPlugin as the plugin's identity.
        public const string PluginGUID = "VELREZO.VELREZOItemTweaks";
        public const string PluginAuthor = "VELREZO";
        public const string PluginName = "VELREZOItemTweaks";
        public const string PluginVersion = "1.4.7";
        // Static entries assigned in Awake and null before it runs; the hook lambdas read their
        // current Value each time they fire.
        public static ConfigEntry<float> BMSecondaryCDR { get; set; }
        public static ConfigEntry<float> AHFlatCDR { get; set; }
        public static ConfigEntry<float> FAProcCo { get; set; }
        public static ConfigEntry<float> FADmgCo { get; set; }
        public static ConfigEntry<bool> EnableLSChanges { get; set; }
        public static ConfigEntry<bool> EnableFAChanges { get; set; }
        public static ConfigEntry<bool> EnableAHChanges { get; set; }
        public static ConfigEntry<bool> EnableBMChanges { get; set; }

        // Loaded once during static initialization, before Awake, from the embedded resource
        // bytes; an exception here surfaces as a TypeInitializationException.
        public static AssetBundle iconBundle = LoadAssetBundle(global::HIT.Properties.Resources.whitels);
        public static AssetBundle LoadAssetBundle(byte[] resourceBytes)
        {
            if (resourceBytes == null)
            {
                throw new System.ArgumentNullException(nameof(resourceBytes));
            }

            return AssetBundle.LoadFromMemory(resourceBytes);
        }
        

        public void Awake()
        {
            // Bind returns the value stored in the config file if present, otherwise the default
            // shown here.
            BMSecondaryCDR = Config.Bind(
                "1. Item Changes",
                "Backup Magazine Secondary Cooldown Reduction",
                0.05f,
                "The Secondary Skill Cooldown Reduction of Backup Magazine per stack, Vanilla is 0" 
            );
            AHFlatCDR = Config.Bind(
                "1. Item Changes",
                "Alien Head Flat Cooldown Reduction",
                1f,
                "The Flat Skill Cooldown Reduction of Alien Head, Vanilla is 0"
            );
            EnableLSChanges = Config.Bind(
                "1. Item Changes",
                "Leeching Seed Changes",
                true,
                "Enable Leeching Seed changes, Vanilla is false"
            );
            EnableFAChanges = Config.Bind(
                "2. Equipment Changes",
                "Fuel Array Changes",
                true,
                "Enable Fuel Array changes, Vanilla is false"
            );
            EnableAHChanges = Config.Bind(
                "1. Item Changes",
                "Alien Head Changes",
                true,
                "Enable Alien Head changes, Vanilla is false"
            );
            EnableBMChanges = Config.Bind(
                "1. Item Changes",
                "Backup Mag Changes",
                true,
                "Enable Backup Mag changes, Vanilla is false"
            );
            FAProcCo = Config.Bind(
                "2. Equipment Changes",
                "Fuel Array Proc Coefficient",
                3f,
                "The Proc Coefficient of Fuel Array, Vanilla is 0"
            );
            FADmgCo = Config.Bind(
                "2. Equipment Changes",
                "Fuel Array Damage Coefficient",
                3f,
                "The Damage Multiplier  of Fuel Array from full combined Health, Vanilla is 3"
            );

            // The flag is read only once in Awake, so changing it needs a restart. The original
            // detonation is never invoked, so this body fully replaces it.
            if (EnableFAChanges.Value) On.EntityStates.QuestVolatileBattery.CountDown.Detonate += (orig, self) =>
               {
                   // Without an attached body the state is left unchanged and nothing explodes.
                   if (!self.networkedBodyAttachment.attachedBody)
                   {
                       return;
                   }
                   Vector3 corePosition = self.networkedBodyAttachment.attachedBody.corePosition;
                   float damage = 0f;
                   if (self.attachedHealthComponent)
                   {
                       // For example, 500 full combined health with FADmgCo 3 gives 1500 base
                       // damage. Without a health component the blast still fires with 0 damage.
                       damage = self.attachedHealthComponent.fullCombinedHealth * FADmgCo.Value;
                   }
                   EffectManager.SpawnEffect(CountDown.explosionEffectPrefab, new EffectData
                   {
                       origin = corePosition,
                       scale = CountDown.explosionRadius
                   }, true);
                   new BlastAttack
                   {
                       // The blast centre is offset from the core by a random point on the unit
                       // sphere.
                       position = corePosition + UnityEngine.Random.onUnitSphere,
                       radius = CountDown.explosionRadius,
                       falloffModel = BlastAttack.FalloffModel.None,
                       attacker = self.networkedBodyAttachment.attachedBodyObject,
                       inflictor = self.networkedBodyAttachment.gameObject,
                       damageColorIndex = DamageColorIndex.Item,
                       baseDamage = damage,
                       baseForce = 5000f,
                       bonusForce = Vector3.zero,
                       attackerFiltering = AttackerFiltering.AlwaysHit,
                       crit = false,
                       procChainMask = default,
                       procCoefficient = FAProcCo.Value,
                       teamIndex = self.networkedBodyAttachment.attachedBody.teamComponent.teamIndex
                   }.Fire();
                   // Clearing the equipment and switching to Idle ends the countdown, so the
                   // detonation does not repeat.
                   self.networkedBodyAttachment.attachedBody.inventory.SetEquipmentIndex(EquipmentIndex.None);
                   self.outer.SetNextState(new Idle());

               };

            On.RoR2.CharacterBody.RecalculateStats += (orig, self) =>
            {
                // Vanilla stats are computed first; the item adjustments below are applied on top
                // of them.
                orig(self);
                if (!self.inventory)
                {
                    return;
                }
                int bmCount = self.inventory.GetItemCount(RoR2Content.Items.SecondarySkillMagazine);
                int ahCount = self.inventory.GetItemCount(RoR2Content.Items.AlienHead);
                if (bmCount > 0 && EnableBMChanges.Value == true)
                {
                    // The reduction is multiplicative on the existing scale: 0.05 per stack with 3
                    // stacks multiplies it by 0.85.
                    if (self.skillLocator.secondary) self.skillLocator.secondary.cooldownScale *= 1f - BMSecondaryCDR.Value * bmCount;
                }
                if (ahCount > 0 && EnableAHChanges.Value == true)
                {
                    // Each present skill slot gains AHFlatCDR × stacks seconds of flat reduction,
                    // e.g. 1 × 2 stacks = 2 seconds.
                    if (self.skillLocator.primary) self.skillLocator.primary.flatCooldownReduction += AHFlatCDR.Value * ahCount;
                    if (self.skillLocator.secondary) self.skillLocator.secondary.flatCooldownReduction += AHFlatCDR.Value * ahCount;
                    if (self.skillLocator.utility) self.skillLocator.utility.flatCooldownReduction += AHFlatCDR.Value * ahCount;
                    if (self.skillLocator.special) self.skillLocator.special.flatCooldownReduction += AHFlatCDR.Value * ahCount;
                }
            };
            // Runs after binding so the descriptions embed the configured values, which are read
            // only at this point.
            AddTokens();


            // The Seed changes happen only at load; turning the flag off later does not revert
            // them.
            if (EnableLSChanges.Value == true)
            {
                FuckWithSeed();
            }
        }

        public static void FuckWithSeed()
        {
            // Changes the Seed item's tier to Tier1 and replaces its pickup icon with a sprite
            // from iconBundle.
            RoR2Content.Items.Seed.tier = ItemTier.Tier1;
            RoR2Content.Items.Seed.pickupIconSprite = iconBundle.LoadAsset<Sprite>("Assets/Import/cumseed/cumseed.png");
        }
        private void AddTokens()
        {
            // These tokens are added whatever the Enable flags say. The percentage is
            // BMSecondaryCDR × 100, so 0.05 shows as "5%".
            LanguageAPI.Add("ITEM_SECONDARYSKILLMAGAZINE_PICKUP", "Add an extra charge of your Secondary skill and reduce its Cooldown.");
            LanguageAPI.Add("ITEM_SECONDARYSKILLMAGAZINE_DESC", "Add <style=cIsUtility>+1</style> <style=cStack>(+1 per stack)</style> charge of your <style=cIsUtility>Secondary skill</style>. Reduce your Secondary skill Cooldown by <style=cIsUtility>" + (BMSecondaryCDR.Value * 100).ToString() + "%</style> <style=cStack>(+" + (BMSecondaryCDR.Value * 100).ToString() + "% per stack)</style>.");
            // The 25% text is fixed, and only the flat seconds come from AHFlatCDR.
            LanguageAPI.Add("ITEM_ALIENHEAD_DESC", "<style=cIsUtility>Reduce skill cooldowns</style> by <style=cIsUtility>25%</style> <style=cStack>(+25% per stack)</style> and <style=cIsUtility>" + AHFlatCDR.Value.ToString() + "</style> <style=cStack>(+" + AHFlatCDR.Value.ToString() + " per stack)</style> seconds.");

        }

    }
}
