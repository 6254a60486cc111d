/*
 * A single method q that returns a Type for a string argument.
 */
using System;

namespace Eloqua.Connector {
    internal interface UM {
        Type q(string p0);
    }
}
