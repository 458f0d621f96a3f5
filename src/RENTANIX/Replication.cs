/*
 * Declares a parameterless marker attribute that carries no data and can be applied only to
 * classes and fields.
 */
using System;

namespace RENTANIX
{
    [AttributeUsage(AttributeTargets.Class|AttributeTargets.Field)]
    public class Replication : Attribute
    {
        public Replication()
        {
        }
    }
}
