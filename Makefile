MCS = mcs -sdk:4.8 -r:System.Windows.Forms -r:bin/Platform.dll -r:bin/pac8026WNet.dll
$(shell mkdir -p bin)

all: bin/Host.exe bin/libpac_i8026W.so
bin/Platform.dll: stubs/Platform.cs
	mcs -sdk:4.8 -t:library -out:$@ $<
bin/pac8026WNet.dll: src/pac8026WNet/*.cs
	mcs -sdk:4.8 -t:library -out:$@ $^
bin/LANNOTRA.dll: src/LANNOTRA/*.cs bin/Platform.dll bin/pac8026WNet.dll
	$(MCS) -t:library -out:$@ src/LANNOTRA/*.cs
bin/Host.exe: stubs/Host.cs bin/LANNOTRA.dll
	$(MCS) -r:bin/LANNOTRA.dll -out:$@ $<
bin/libpac_i8026W.so: stubs/pac_i8026W.c
	cc -Wall -shared -fPIC -o $@ $<
bin/Tests.dll: tests/*.cs all
	$(MCS) -r:bin/LANNOTRA.dll -pkg:nunit -t:library -out:$@ tests/*.cs
test: bin/Tests.dll
	xvfb-run -a nunit-console -nologo -noshadow -noresult $<
run: all
	mono bin/Host.exe $(SLOT)
.PHONY: all test run
