/*
 * Drives validators through an engine run. A ValidatorSource supplies them, the engine registers
 * each one as a listener on the record distributor, starts them after setup and finishes them on
 * Stop. PreConfigLoad must set Context.Distributor before calling LoadValidators, which skips
 * registration when it is null. LoadValidatorVersions reuses the same loading only to collect
 * version strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class ValidationEngine : StandardEngineCore
    {
        private readonly PrintValidatorVersion validatorVersions = new PrintValidatorVersion();

        /// <summary>
        /// Starts as an empty CompositeReporter. Callers add reporters to it or replace it before
        /// the validators load, since Load receives this instance.
        /// </summary>
        public Reporter reporter = new CompositeReporter();

        public ValidationEngine(List<DateTime> dates , ConfigLoader configLoader)
            : base( dates , configLoader )
        {
        }

        public ValidatorSource ValidatorSource { get; set; }

        public virtual void LoadValidators()
        {
            ValidatorSource.Load(Context, reporter);

            if (Context.Distributor == null)
            {
                return;
            }

            foreach (Validator validator in ValidatorSource)
            {
                Context.Distributor.AddListener(validator);
            }
        }

        public void LoadValidatorVersions()
        {
            ValidatorSource.Load(Context, reporter);
            // The distributor is set after loading, and versions are collected only when it is
            // non-null; the one-argument constructor always creates one.
            Context.Distributor = this.Distributor;

            if (Context.Distributor == null)
            {
                return;
            }

            foreach (Validator validator in ValidatorSource)
            {
                validatorVersions.AddToVersionList(validator);
            }
        }

        public List<string> TransferVersionData()
        {
            // Returns the list instance itself, not a copy.
            return validatorVersions.versionList;
        }

        protected override void PostSetup()
        {
            foreach( Validator validator in ValidatorSource )
            {
                validator.Start();
            }
        }

        protected override void PreConfigLoad()
        {
            Context.Distributor = this.Distributor;
            LoadValidators();
        }

        public override void Stop()
        {
            foreach (Validator validator in ValidatorSource)
            {
                // Validator.Finish reports success for any validator that reported nothing.
                validator.Finish();
            }
        }

        /// <summary>
        /// Builds the engine without a ConfigLoader: starts the run timer and creates its own
        /// distributor.
        /// </summary>
        public ValidationEngine(List<DateTime> dates)
        {
            runTimer = new Stopwatch();
            runTimer.Start();
            this.dates = dates;
            Distributor = new RecordDistributor();
        }
    }
}
