// Stand-in for Risk of Rain 2 (RoR2, EntityStates): the state that HIT reads and sets.
using System.Collections.Generic;
using UnityEngine;

namespace RoR2
{
    public class CharacterBody : Object
    {
        public Inventory inventory = new Inventory();
        public SkillLocator skillLocator = new SkillLocator();
        public TeamComponent teamComponent = new TeamComponent();
        public Vector3 corePosition;
        /// <summary>
        /// Only the hook chain runs, because the game's own stat calculation is absent, so skill
        /// fields change only through hooks.
        /// </summary>
        public void RecalculateStats() => On.RoR2.CharacterBody.Run(this);
    }

    public class Inventory : Object
    {
        private readonly Dictionary<ItemDef, int> itemStacks = new Dictionary<ItemDef, int>();
        public EquipmentIndex currentEquipmentIndex = EquipmentIndex.None;
        public int GetItemCount(ItemDef itemDef) => itemStacks.TryGetValue(itemDef, out int count) ? count : 0;
        public void GiveItem(ItemDef itemDef, int count) => itemStacks[itemDef] = GetItemCount(itemDef) + count;
        public void SetEquipmentIndex(EquipmentIndex newEquipmentIndex) => currentEquipmentIndex = newEquipmentIndex;
    }

    public class SkillLocator
    {
        public GenericSkill primary = new GenericSkill(), secondary = new GenericSkill(), utility = new GenericSkill(), special = new GenericSkill();
    }

    public class GenericSkill : Object
    {
        public float cooldownScale = 1f, flatCooldownReduction;
    }

    public class ItemDef
    {
        public ItemTier tier;
        public Sprite pickupIconSprite;
    }

    public enum ItemTier { Tier1, Tier2 }

    public enum EquipmentIndex { None = -1 }

    public enum TeamIndex { Neutral, Monster }

    public enum DamageColorIndex { Item }

    public enum AttackerFiltering { AlwaysHit }

    public struct ProcChainMask { }

    public static class RoR2Content
    {
        public static class Items
        {
            public static ItemDef SecondarySkillMagazine = new ItemDef(), AlienHead = new ItemDef(), Seed = new ItemDef { tier = ItemTier.Tier2 };
        }
    }

    public class TeamComponent
    {
        public TeamIndex teamIndex;
    }

    public class HealthComponent : Object
    {
        public float fullCombinedHealth;
    }

    public class NetworkedBodyAttachment
    {
        public CharacterBody attachedBody;
        public GameObject attachedBodyObject, gameObject;
    }

    public class EffectData
    {
        public Vector3 origin;
        public float scale;
    }

    public static class EffectManager
    {
        /// <summary>
        /// The body is empty, so no effect is spawned.
        /// </summary>
        public static void SpawnEffect(GameObject effectPrefab, EffectData effectData, bool transmit) { }
    }

    public class BlastAttack
    {
        public enum FalloffModel { None }
        public static readonly List<BlastAttack> fired = new List<BlastAttack>();
        public Vector3 position, bonusForce;
        public float radius, baseDamage, baseForce, procCoefficient;
        public FalloffModel falloffModel;
        public GameObject attacker, inflictor;
        public DamageColorIndex damageColorIndex;
        public AttackerFiltering attackerFiltering;
        public bool crit;
        public ProcChainMask procChainMask;
        public TeamIndex teamIndex;
        /// <summary>
        /// The attack is recorded in the static fired list instead of dealing damage, and the list
        /// only grows until a caller clears it.
        /// </summary>
        public void Fire() => fired.Add(this);
    }

    public static class Language
    {
        internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static string GetString(string token) => strings.TryGetValue(token, out string text) ? text : token;
    }
}

namespace EntityStates
{
    public class EntityState
    {
        public EntityStateMachine outer;
    }

    public class EntityStateMachine
    {
        public EntityState state;
        /// <summary>
        /// The state switches at once, whereas the game queues the next state and applies it on a
        /// later update.
        /// </summary>
        public void SetNextState(EntityState newNextState) => state = newNextState;
    }

    public class Idle : EntityState { }
}

namespace EntityStates.QuestVolatileBattery
{
    public class CountDown : EntityState
    {
        public static GameObject explosionEffectPrefab;
        public static float explosionRadius = 30f;
        public RoR2.NetworkedBodyAttachment networkedBodyAttachment;
        public RoR2.HealthComponent attachedHealthComponent;
        public void Detonate() => On.EntityStates.QuestVolatileBattery.CountDown.Run(this);
    }
}
