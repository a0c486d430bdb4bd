# Run settings shared by test.sh and run.sh (see README): culture, backslash paths, no telemetry.
export LANG=en_US.UTF-8
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1
export DOTNET_NOLOGO=1
