/*
 * Lists bevel looks: none, raised, inset or solid.
 */
namespace IXVIRA.Instruments.Common {
    public enum BevelTypeEnum {
        None,
        Raised,
        Inset,
        Solid,
    }
}
