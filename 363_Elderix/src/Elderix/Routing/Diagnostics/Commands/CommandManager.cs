using Elderix.Routing.Diagnostics.Infrastructure;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;

namespace Elderix.Routing.Diagnostics.Commands 
{ 
    public class CommandManager
    {
        private static object _sync = new object();
        /// <summary>
        /// OptionPrefix
        /// </summary>
        public const string OptionPrefix = @" -";

        /// <summary>
        /// CommandCache
        /// </summary>
        private Dictionary<string, ICommand> _commandCache;

        /// <summary>
        /// Command List
        /// </summary>
        private readonly Lazy<IList<ICommand>> _commands;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandManager"/> class.
        /// </summary>
        public CommandManager()
            : this(AppDomain.CurrentDomain.GetBaseDirectory(), Assembly.GetExecutingAssembly().ManifestModule.Name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandManager"/> class.
        /// </summary>
        /// <param name="searchPattern">The search pattern.</param>
        public CommandManager(string searchPattern)
            : this(AppDomain.CurrentDomain.GetBaseDirectory(), searchPattern)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandManager"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="searchPattern">The search pattern.</param>
        public CommandManager(string path, string searchPattern)
        {
            this.CommandPath = path;
            this.CommandSearchPattern = searchPattern;
            this._commands = new Lazy<IList<ICommand>>(DiscoverCommands);
        }

        /// <summary>
        /// Gets the command path.
        /// </summary>
        /// <value>
        /// The command path.
        /// </value>
        public string CommandPath { get; private set; }

        /// <summary>
        /// Gets the command search pattern.
        /// </summary>
        /// <value>
        /// The command search pattern.
        /// </value>
        public string CommandSearchPattern { get; private set; }

        /// <summary>
        /// Tries to handle command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="output">The output.</param>
        /// <returns></returns>
        public bool TryHandleCommand(string command, out string output)
        {
            object internalOutput;
            var result = this.TryHandleCommand(command, out internalOutput);
            output = this.FormatOutput(internalOutput);
            return result;
        }

        /// <summary>
        /// Tries to handle command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="output">The output.</param>
        /// <returns></returns>
        public bool TryHandleCommand(string command, out object output)
        {
            command = command.Trim();
            string commandName;
            Dictionary<string, string> arguments;
            if (!this.TryParseCommand(command, out commandName, out arguments))
            {
                output = "Invalid Command";
                return false;
            }

            try
            {
                return this.TryHandleCommand(commandName, arguments, out output);
            }
            catch (Exception e)
            {
                output = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Tries the handle command.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="args">The args.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">
        /// </exception>
        private bool TryHandleCommand(string commandName, Dictionary<string, string> args, out object results)
        {
            if (string.IsNullOrWhiteSpace(commandName))
            {
                results = "Invalid Command";
                return false;
            }

            commandName = commandName.Trim();

            ICommand command;
            try
            {
                this.MatchCommand(commandName, out command);
            }
            catch (CommandNotFoundException)
            {
                throw new InvalidOperationException(string.Format("'{0}' is not a valid command.", commandName));
            }
            catch (CommandAmbiguityException e)
            {
                throw new InvalidOperationException(string.Format("'{0}' is ambiguous: {1}.", commandName, string.Join(", ", e.Ambiguities)));
            }
            var r = command.Execute(args);
            results = r;
            return true;
        }

        /// <summary>
        /// Registers the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <exception cref="CommandMedtaDataException"></exception>
        /// <exception cref="CommandAmbiguityException"></exception>
        public void RegisterCommand(ICommand command)
        {
            var commandAttribute = command.GetType()
                .GetCustomAttributes(true)
                .OfType<CommandAttribute>()
                .FirstOrDefault();
            if (commandAttribute == null)
                throw new CommandMedtaDataException("The command being registered does not contain command attributes. ICommands need to be decorated with CommandAttribute");
            var existing = GetCommandsMetaData().Where(c => c.Name.Equals(commandAttribute.CommandName, StringComparison.InvariantCultureIgnoreCase));
            if (existing.Any())
                throw new CommandAmbiguityException("The command being registerd would cause ambiguity with an existing registered command. Specify different command metadata");
            if (_commandCache == null)
            {
                //force the cache to be filled
                BuildCommandCache();
            }
            this._commandCache.Add(commandAttribute.CommandName, command);
            this._commands.Value.Add(command);
        }

        /// <summary>
        /// Gets the commands meta data.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CommandMetaData> GetCommandsMetaData()
        {
            var list = _commands.Value.Select(c => new { c, commandAttribute = c.GetType()
                                                        .GetCustomAttributes(true)
                                                         .OfType<CommandAttribute>()
                                                         .FirstOrDefault()})
                                      .Where(c => c.commandAttribute != null)
                                      .Select(c => new CommandMetaData { Name = c.commandAttribute.CommandName, Description = c.commandAttribute.Description, Arguments = c.commandAttribute.Arguments, Group = c.commandAttribute.Group })
                                      .ToList();
            return list;
        }

        /// <summary>
        /// Tries to parse the command.
        /// </summary>
        /// <param name="commandString">The command string.</param>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        private bool TryParseCommand(string commandString, out string commandName, out Dictionary<string, string> arguments)
        {
            commandName = null;
            arguments = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(commandString))
            {
                return false;
            }

            commandString = commandString.Trim();

            var rawCommand = commandString.Split(new[] { CommandManager.OptionPrefix }, StringSplitOptions.None);

            // "strip" out the command name
            var rawCommandParts = rawCommand[0].Trim();
            var parameterIndex = rawCommandParts.IndexOf(' ');
            if (parameterIndex < 0)
            {
                commandName = rawCommandParts;
            }
            else
            {
                commandName = rawCommandParts.Substring(0, parameterIndex);

                var parameter = rawCommandParts.Substring(parameterIndex).Trim();
                arguments.Add(string.Empty, parameter);
            }

            // no more arguments
            if (rawCommand.Length == 1)
            {
                return true;
            }

            // iterate through all arguments and process
            for (int i = 1; i < rawCommand.Length; i++)
            {
                // remove any extraneous whitespace on right hand side
                var rawArgument = rawCommand[i].TrimEnd();

                parameterIndex = rawArgument.IndexOf(' ');

                // whitespace exists between the dash(es) and the option
                if (parameterIndex == 0)
                {
                    return false;
                }

                if (parameterIndex < 0)
                {
                    if (arguments.ContainsKey(rawArgument))
                    {
                        return false;
                    }

                    arguments.Add(rawArgument, string.Empty);
                }
                else
                {
                    var argumentKey = rawArgument.Substring(0, parameterIndex);
                    if (arguments.ContainsKey(argumentKey))
                    {
                        return false;
                    }

                    var value = rawArgument.Substring(parameterIndex).Trim();
                    arguments.Add(argumentKey, value);
                }
            }
            return true;
        }

        /// <summary>
        /// Formats the output.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <returns></returns>
        private string FormatOutput(object output)
        {
            var result = "No response";
            if (output != null)
            {
                result = output.ToString();
            }
            return result;
        }

        /// <summary>
        /// Matches the command.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="command">The command.</param>
        /// <exception cref="CommandNotFoundException"/>
        /// <exception cref="CommandAmbiguityException"/>
        private void MatchCommand(string commandName, out ICommand command)
        {
            if (_commandCache == null)
            {
                //force the cache to be filled
                BuildCommandCache();
            }

            IList<string> guesses = null;
            // if matched exactly, return
            var resultList = _commandCache.Keys.Where(comm => comm.Equals(commandName, StringComparison.OrdinalIgnoreCase)).ToList();
            if (resultList.Count == 1)
            {
                guesses = resultList;
            }
            else
            {
                guesses = _commandCache.Keys.Where(comm => comm.StartsWith(commandName, StringComparison.OrdinalIgnoreCase)).ToList();
            }

            var guessCount = guesses.Count;

            if (guessCount == 0)
            {
                throw new CommandNotFoundException();
            }

            if (guessCount == 1)
            {
                this._commandCache.TryGetValue(guesses[0], out command);
                commandName = guesses[0];
                return;
            }

            throw new CommandAmbiguityException(guesses);
        }

        /// <summary>
        /// Builds the command cache.
        /// </summary>
        private void BuildCommandCache()
        {
            var cc =
                _commands.Value.Select(c => new {c, commandAttribute = c.GetType().GetCustomAttributes(true).OfType<CommandAttribute>().FirstOrDefault()})
                    .Where(c => c.commandAttribute != null)
                    .Select(c => new { Name = c.commandAttribute.CommandName, Command = c.c });

            _commandCache = cc.ToDictionary(c => c.Name, c => c.Command, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Discovers the commands.
        /// </summary>
        /// <returns></returns>
        private IList<ICommand> DiscoverCommands()
        {
            var aggregateCatalog = new AggregateCatalog(new DirectoryCatalog(this.CommandPath, this.CommandSearchPattern));
            var container = new CompositionContainer(aggregateCatalog);
            var catalog = container.GetExports<ICommand>().ToList();
            List<ICommand> results = new List<ICommand>();
            catalog.ForEach(cmd => results.Add(cmd.Value));

            return results;
        }
    }
}
