/*
 * Validates a CAN configuration as a tree: the root validator checks the whole configuration and
 * hands each bus to a per-bus validator, which hands each message to a message validator, which
 * hands each measurement and lambda input to their own validators. The isImport flag is passed
 * down at construction and relaxes the checks. When it is set, messages not marked valid to save
 * are still validated, while the message name rules and the IsValidToSave requirement are dropped.
 * Child validators for messages, measurements and lambda inputs are built per item from the parent
 * object, so they can read the message count and sibling message names.
 */
using FluentValidation;
using System.Collections.Generic;
using System.Linq;
using IxroTec.Models.CanConfiguration;

public sealed class CanConfigValidator : AbstractValidator<CanConfig>
{
    /// <summary>
    /// isImport is fixed for the life of this validator and every child it creates, so import and
    /// normal checks need separate instances.
    /// </summary>
    public CanConfigValidator(bool isImport)
    {
        // The root object is the rule target here, so a null Cans is reported with this message
        // instead of throwing, and the rules below that read Cans are skipped when it is null.
        RuleFor(c => c)
            .Must(c => c.Cans != null && c.Cans.Count > 0)
            .WithMessage("Configuration must have at least 1 CAN");
        RuleFor(c => c)
                    .Must(c => !string.IsNullOrWhiteSpace(c.Name))
                    .WithMessage("Configuration must have a name");

        RuleFor(c => c)
                    .Must(c => !string.IsNullOrWhiteSpace(c.BufferLength.ToString()))
                    .WithMessage(c => $"Configuration {c.Name} must have a buffer length");

        // Messages from every bus are pooled, so one message on any bus satisfies this rule.
        RuleFor(c => c.Cans.SelectMany(x => x.CanMessages).ToList())
                    .Must(x => x.Count > 0)
                    .WithMessage(c => $"Configuration {c.Name} must have at least 1 CAN message")
                    .When(c => c.Cans != null);


        // Lambda inputs and measurements are counted per bit rate, over the buses that share it.
        // For example, two buses at different bit rates with 20 signals each pass the limit of 32;
        // at the same bit rate they give 40 and fail. The largest count is checked and shown.
        var cms = RuleFor(c => c.Cans.GroupBy(x => x.SelectedBitRate).Select(g => g.SelectMany(x => x.CanMessages).SelectMany(x => x.LambdaInputs)
            .ToList().Count + g.SelectMany(x => x.CanMessages).SelectMany(x => x.Measurements)
            .ToList().Count).DefaultIfEmpty().Max()).Must(c => c <= 32).WithMessage((c, count) => $"Configuration {c.Name} must have at most 32 Lambda Inputs and Measurements combined for each Bit Rate. Currently its at {count}.").When(c => c.Cans != null);

        // Each bus is checked by its own child validator, so per-bus errors are added to the
        // configuration-level errors above.
        RuleForEach(x => x.Cans)
            .SetValidator(new CanConfigInstanceValidator(isImport));
    }


    public sealed class CanConfigInstanceValidator : AbstractValidator<CanConfigInstance>
    {
        public CanConfigInstanceValidator(bool isImport)
        {
            // On a null list both NotNull, with its default message, and the Must below report,
            // because a rule keeps going after a failed check by default.
            RuleFor(c => c.CanMessages)
                .NotNull()
                .Must(c => c != null && c.Count > 0)
                .WithMessage("Must have at leastCan message.");

            // A null list also fails here, and the message then shows a count of 0.
            RuleFor(c => c.CanMessages)
                .Must(c => c != null && c.Count <= 32)
                .WithMessage(c => $"There can be at the most 32 CAN Messages configured. Currently there are {c.CanMessages?.Count ?? 0}");

            // Zero or a negative bit rate fails.
            RuleFor(c => c.SelectedBitRate)
                .Must(c => c > 0)
                .WithMessage("CAN BitRate must have a value");

            // Outside import, only messages flagged IsValidToSave get the detailed checks. The
            // number passed as count is the bus's total message count, so with 5 messages every
            // error from these children reads "Message 5:".
            RuleForEach(c => c.CanMessages)
                .Where(c => c.IsValidToSave || isImport)
                .SetValidator(c => new CanMessageValidator(c.CanMessages.Count, isImport));
        }
    }

    public sealed class CanMessageValidator : AbstractValidator<CanMessage>
    {
        public CanMessageValidator(int count, bool isImport)
        {
            RuleFor(c => c.ID)
                .Must((message, id) =>
                {
                    // The message holds its ID as bare hex digits (its setter refuses a prefix, and
                    // the flash writer adds "0x"); a lowercase "0x" prefix is also accepted. IDs
                    // whose digits fit in a uint pass, so "1A0" and "0x1A0" pass while null fails.
                    // Replace strips every "0x" in the string, not only the prefix.
                    if (id != null)
                    {
                        // Values with more hex digits than fit in 32 bits fail, so "FFFFFFFF"
                        // passes and "100000000" does not. An empty string also fails.
                        return uint.TryParse(id.Replace("0x", ""),
                                              System.Globalization.NumberStyles.HexNumber, null, out _);
                    }
                    return false;
                })
                .WithMessage(c => $"Invalid ID");

            When(c => !isImport, () =>
            {
                RuleFor(c => c.Name)
               .MaximumLength(32)
               .WithMessage(c => $"Message {count}: Name must be at most 32 characters");
            });
            When(c => !isImport, () =>
            {
                RuleFor(c => c.Name)
               .NotEmpty()
               .WithMessage(c => $"Message {count}: Name cannot be empty");
            });



            When(c => !isImport, () =>
            {
                // The pattern needs at least one character drawn from letters, digits, underscore,
                // hyphen and pipe. The pipe matters because the lambda input check splits message
                // names on it.
                RuleFor(c => c.Name)
               .Matches(@"^[a-zA-Z0-9_\-|]+$")
               .WithMessage(c => $"Message {count}: Name {c.Name} does not follow naming convention");
            });

            // IsInEnum fails any numeric value that is not a defined member of the enum.
            RuleFor(c => c.Type)
                .IsInEnum()
                .WithMessage(c => $"Message {count}: Invalid Message Type");

            RuleForEach(c => c.Measurements)
                .SetValidator(c => new CanConfigMeasurementValidator(count, c));

            RuleForEach(c => c.LambdaInputs)
                .SetValidator(c => new CanLambdaInputValidator(count, c));

            // A plain if, not When, because isImport is known when the validator is built.
            if (!isImport)
            {
                RuleFor(c => c.IsValidToSave).Must(c => c).WithMessage(c => $"Message {count} has some invalid properties");
            }
        }
    }

    public sealed class CanLambdaInputValidator : AbstractValidator<CanLambdaInput>
    {
        /// <summary>
        /// The function names are read once per validator, and one validator is built for each
        /// lambda input.
        /// </summary>
        private readonly List<string> _keyvalues;
        public CanLambdaInputValidator(int count, CanMessage canMessage)
        {
            _keyvalues = FixedExpressionComponents.MathFunctions.Keys.ToList();

            RuleFor(c => c.Name)
                .NotEmpty()
                .WithMessage(c => $"Message {count}: LambdaInput has empty name");

            // This fails when the name appears anywhere inside a function key, not only when it
            // equals one. An empty name also fails here, since every string contains the empty
            // string.
            RuleFor(c => c.Name)
               .Must(x => _keyvalues.All(y => !y.Contains(x)))
               .WithMessage(c => $"Message {count}: Name {c.Name} cannot be used for a signal in a message");

            // The names of all messages on the same bus, including this one, are split on '|' and
            // compared with the input name. For example, messages "A|B" and "C" give A, B and C,
            // so an input named "B" fails. Null message names add nothing.
            RuleFor(c => c.Name)
               .Must(tc => !(canMessage.CanConfigInstance.CanMessages.SelectMany(tc => tc.Name?.Split('|') ?? [])?.Contains(tc) ?? true))
               .WithMessage(c => $"Message {count}: LambdaInput {c.Name} has same name as a message");

            RuleFor(c => c.Type)
               .IsInEnum()
               .WithMessage(c => $"Message {count}: LambdaInput {c.Name} has invalid type");
        }
    }

    public sealed class CanConfigMeasurementValidator : AbstractValidator<CanConfigMeasurement>
    {
        public CanConfigMeasurementValidator(int count, CanMessage canMessage)
        {
            RuleFor(c => c.MeasurementName)
             .NotEmpty()
             .WithMessage(c => $"{count}: Measurement has empty name");

            // Outside 0 to 63 fails; the end position of the field is not checked.
            RuleFor(c => c.StartPosition)
                .InclusiveBetween(0, 63)
                .WithMessage(c => $"{count}: {c.MeasurementName} has StartPosition out of range. Must be between 0 and 63");

            RuleFor(c => c.Width)
               .InclusiveBetween(1, 32)
               .WithMessage(c => $"{count}: {c.MeasurementName} has Width out of range. Must be between 1 and 32");

            // The WithMessage applies only to NotEqual, so a failed range check uses the default
            // message. Strict comparisons reject float.MinValue, float.MaxValue, infinities and
            // NaN.
            RuleFor(c => c.Gain)
                .Must(c => c > float.MinValue && c < float.MaxValue)
                .NotEqual(0)
                .WithMessage(c => $"{count}: {c.MeasurementName} Gain must not be 0 and must be between {float.MinValue} and {float.MaxValue}");

            RuleFor(c => c.Offset)
                .Must(c => c > float.MinValue && c < float.MaxValue)
                .WithMessage(c => $"{count}: {c.MeasurementName} Offset must be between {float.MinValue} and {float.MaxValue}");

            RuleFor(c => c.Min)
                .Must(c => c > float.MinValue && c < float.MaxValue)
                .WithMessage(c => $"{count}: {c.MeasurementName} Min must be between {float.MinValue} and {float.MaxValue}");

            RuleFor(c => c.Max)
                .Must(c => c > float.MinValue && c < float.MaxValue)
                .WithMessage(c => $"{count}: {c.MeasurementName} Max must be between {float.MinValue} and {float.MaxValue}");

            // Equal Min and Max pass. The error is reported against the whole measurement, not
            // against Min or Max.
            RuleFor(c => c)
                .Must(c => c.Min <= c.Max)
                .WithMessage(c => $"{count}: {c.MeasurementName} Min should always be smaller than Max");

            RuleFor(c => c.Type)
              .IsInEnum()
              .WithMessage(c => $"{count}: {c.MeasurementName} has an invalid signature");

            RuleFor(c => c.ByteOrder)
                .IsInEnum()
                .WithMessage(c => $"{count}: {c.MeasurementName} has an invalid byteorder");
        }
    }
}
