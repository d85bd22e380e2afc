/*
 * Declares an empty class with no members in the HIT namespace.
 */
using BepInEx;
using EntityStates;
using R2API;
using R2API.Utils;
using RoR2;
using UnityEngine;
using HIT.Properties;
using BepInEx.Configuration;



namespace HIT
{
    class Pubic
    {
    }



}
