/*
 * Runs the mod on stub objects using numbers from the command line. args[0] sets the
 * SecondarySkillMagazine stacks, args[1] the AlienHead stacks, and args[2] the carrier's full
 * combined health. It prints the resulting cooldown fields, every recorded blast, the carrier's
 * equipment and state after detonation, the Seed item's tier and icon, and two item descriptions.
 */
using System;
using EntityStates;
using EntityStates.QuestVolatileBattery;
using RoR2;

// Awake has to come first, because without it RecalculateStats and Detonate run only the stubs'
// empty originals.
new HIT.HIT().Awake();

CharacterBody body = new CharacterBody();
body.inventory.GiveItem(RoR2Content.Items.SecondarySkillMagazine, int.Parse(args[0]));
body.inventory.GiveItem(RoR2Content.Items.AlienHead, int.Parse(args[1]));
body.RecalculateStats();
SkillLocator skills = body.skillLocator;
Console.WriteLine($"cooldownScale {skills.secondary.cooldownScale}, flatCooldownReduction {skills.special.flatCooldownReduction}");

CharacterBody carrier = new CharacterBody();
carrier.inventory.SetEquipmentIndex(0);
CountDown countDown = new CountDown { outer = new EntityStateMachine(), networkedBodyAttachment = new NetworkedBodyAttachment { attachedBody = carrier }, attachedHealthComponent = new HealthComponent { fullCombinedHealth = float.Parse(args[2]) } };
countDown.Detonate();
BlastAttack.fired.ForEach(blast => Console.WriteLine($"blast: damage {blast.baseDamage}, procCoefficient {blast.procCoefficient}, radius {blast.radius}"));
Console.WriteLine($"equipment {carrier.inventory.currentEquipmentIndex}, state {countDown.outer.state?.GetType().Name}");
Console.WriteLine($"Seed {RoR2Content.Items.Seed.tier}, icon {RoR2Content.Items.Seed.pickupIconSprite?.name}");
Console.WriteLine(Language.GetString("ITEM_SECONDARYSKILLMAGAZINE_DESC") + "\n" + Language.GetString("ITEM_ALIENHEAD_DESC"));
