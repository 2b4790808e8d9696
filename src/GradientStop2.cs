// The gauges and the range editor call a range of a scale GradientStop2; it is RangeDefinition,
// which the saved layout parameters hold (a start value and a colour).
global using GradientStop2 = RangeDefinition;
