namespace IXVIRA.Instruments.Common {
}
