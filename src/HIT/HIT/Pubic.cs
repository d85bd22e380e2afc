using BepInEx;
using EntityStates;
using EntityStates.VagrantMonster;
using R2API;
using R2API.Utils;
using RoR2;
using RoR2.Items;
using RoR2.Skills;
using UnityEngine;
using R2API.Networking;
using R2API.Networking.Interfaces;
using HIT.Properties;
using BepInEx.Configuration;
using EntityStates.LunarTeleporter;
using EntityStates.RoboBallBoss;



namespace HIT
{
    class Pubic
    {
    }



}
