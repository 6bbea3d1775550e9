# make test / make run: install unixODBC when missing, build the Excel ODBC stand-in and register it
# for the run (ODBCSYSINI), then build and test, or start the example at scene 0 reading standard input.
BUILD := $(CURDIR)/build
export ODBCSYSINI := $(BUILD)

.PHONY: test run deps

test: $(BUILD)/odbcinst.ini
	dotnet test tests/Tests.csproj

run: $(BUILD)/odbcinst.ini
	@dotnet build example -v q -nologo > $(BUILD)/example.log || (cat $(BUILD)/example.log; false)
	@dotnet example/bin/Debug/net10.0/Example.dll

deps:
	@[ -f /usr/include/sqlext.h ] && [ -n "$$(ldconfig -p | grep libodbc.so.2)" ] || \
		(apt-get update && apt-get install -y unixodbc unixodbc-dev)

$(BUILD)/odbcinst.ini: stubs/excel-odbc/excel.c | deps
	mkdir -p $(BUILD)
	gcc -shared -fPIC -O2 -o $(BUILD)/libexcelodbc.so $<
	printf '[Microsoft Excel Driver (*.xls)]\nDriver=%s\n' '$(BUILD)/libexcelodbc.so' > $@
	touch $(BUILD)/odbc.ini
